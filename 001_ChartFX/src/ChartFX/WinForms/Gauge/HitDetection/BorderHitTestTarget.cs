using ChartFX.WinForms.Gauge.Customization;

namespace ChartFX.WinForms.Gauge.HitDetection
{
   /// <summary>
   /// Represents a <see cref="Border"/> when hit by the mouse.
   /// </summary>
   public class BorderHitTestTarget : BaseHitTestTarget
   {
      private Border m_border;
      private BorderZone m_zone;

      internal BorderHitTestTarget (Border target, BorderZone zone)
         : base (target )
      {
         m_border = target;
         m_zone = zone;
      }

      internal override string DefaultToolTip
      {
         get
         {
            if (this.Zone != BorderZone.Glare)
               return ((IHitTestTarget)m_border).ToolTip;
            else
               return base.DefaultToolTip;
         }
      }

      /// <summary>
      /// Gets the <see cref="BorderZone"/> that was detected by the hit test.
      /// </summary>
      public BorderZone Zone
      {
         get
         {
            return m_zone;
         }
      }

      /// <summary>
      /// This is a debugging aid.  No text is guaranteed.
      /// </summary>
      /// <returns>The result of this function is a string representation of the object.</returns>
      public override string ToString()
      {
         return string.Format( "{0} ({1})", this.GetType().Name, Zone );
      }
   }
}
