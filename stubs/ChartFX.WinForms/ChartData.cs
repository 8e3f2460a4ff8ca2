/*
 * Stands in for the chart control's data: the values the chart draws, set point by point through
 * Data.Y[series, point] and Data.Labels[point] (the program's disk chart) or loaded from the chart's
 * DataSource by DataSourceSettings.ReloadData() (its other charts), and emptied by Data.Clear().
 */
using System;
using System.Collections.Generic;
using ChartFX.WinForms.DataProviders;

namespace ChartFX.WinForms
{
    public class ChartData
    {
        private readonly Chart owner;
        internal readonly List<List<double>> values = new List<List<double>>();
        internal readonly List<string> labels = new List<string>();
        /// <summary>
        /// The names the data source gives its series; a series set through Y has none.
        /// </summary>
        internal readonly List<string> seriesNames = new List<string>();

        internal ChartData(Chart owner)
        {
            this.owner = owner;
            Labels = new LabelCollection(this);
            Y = new ValueCollection(this);
        }

        /// <summary>
        /// The point labels, shown under the points when AxisX is visible and given by %l.
        /// </summary>
        public LabelCollection Labels { get; }
        /// <summary>
        /// The values, by series and point. Setting a value past the end adds the series and
        /// points up to it; the points skipped have no value and are not drawn.
        /// </summary>
        public ValueCollection Y { get; }

        /// <summary>
        /// Removes every series, value and label.
        /// </summary>
        public void Clear()
        {
            values.Clear();
            labels.Clear();
            seriesNames.Clear();
            Changed();
        }

        internal int SeriesCount
        {
            get { return values.Count; }
        }

        internal int PointCount
        {
            get
            {
                int count = labels.Count;
                foreach (List<double> series in values)
                {
                    count = Math.Max(count, series.Count);
                }
                return count;
            }
        }

        /// <summary>
        /// NaN where the point has no value.
        /// </summary>
        internal double Value(int series, int point)
        {
            if (series >= values.Count || point >= values[series].Count)
            {
                return double.NaN;
            }
            return values[series][point];
        }

        internal void Changed()
        {
            owner.Invalidate();
        }
    }

    public class LabelCollection
    {
        private readonly ChartData data;

        internal LabelCollection(ChartData data)
        {
            this.data = data;
        }

        public string this[int point]
        {
            get { return point < data.labels.Count ? data.labels[point] : null; }
            set
            {
                while (data.labels.Count <= point)
                {
                    data.labels.Add(null);
                }
                data.labels[point] = value;
                data.Changed();
            }
        }
    }

    public class ValueCollection
    {
        private readonly ChartData data;

        internal ValueCollection(ChartData data)
        {
            this.data = data;
        }

        public double this[int series, int point]
        {
            get { return data.Value(series, point); }
            set
            {
                while (data.values.Count <= series)
                {
                    data.values.Add(new List<double>());
                }
                List<double> points = data.values[series];
                while (points.Count <= point)
                {
                    points.Add(double.NaN);
                }
                points[point] = value;
                data.Changed();
            }
        }
    }

    public class DataSourceSettings
    {
        private readonly Chart owner;

        internal DataSourceSettings(Chart owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Replaces the chart's data with a fresh copy of its DataSource; with no DataSource the
        /// chart is left empty.
        /// </summary>
        public void ReloadData()
        {
            owner.Data.Clear();
            ListProvider provider = owner.DataSource as ListProvider;
            if (provider != null)
            {
                provider.Load(owner.Data);
            }
        }
    }
}
