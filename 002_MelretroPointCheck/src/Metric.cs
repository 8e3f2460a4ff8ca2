using System;

namespace Melretro.PointCheck
{
    public class Metric
    {
        public enum State { Uninitialized, ErrorRetrieving, OK };
        public Metric.State state = Metric.State.Uninitialized;
        public ulong value;
        public ulong lastValue;
        public ulong maxValue;
        public ulong minValue;
        public float averageValue = 0;
        public int count = 0;
        public String errorMessage = "";
        
        public void SetErrorRetrieving(string error)
        {
            this.state = Metric.State.ErrorRetrieving;
            this.errorMessage = error;
        }

        public void SetNewValue(ulong newValue)
        {
            this.state = Metric.State.OK;
            lastValue = this.value;
            this.value = newValue;
            
            // Compute the running average.
            float total = averageValue * count;
            total += value;
            count++;
            averageValue = total / count;

            // Note the largest value.
            if (value > maxValue)
            {
                maxValue = value;
            }

            // Note the smallest vlaue - in practice nothing is less than 0,
            // which is the default, so it's almost identical to the value
            // but we include something here for completeness.
            if (count == 1 || value < minValue)
            {
                minValue = value;
            }
        }

        public bool IsAlertable(ulong alertThreshold)
        {
            if ((alertThreshold > 0 && this.value > alertThreshold) || this.state == Metric.State.ErrorRetrieving)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
