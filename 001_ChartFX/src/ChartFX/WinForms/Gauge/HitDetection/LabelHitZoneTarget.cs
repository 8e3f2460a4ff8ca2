using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge.HitDetection
{
   /// <summary>
   /// Provides information about a <see cref="Label"/> when it is
   /// found by a hit test.
   /// </summary>
   public sealed class LabelHitZoneTarget : BaseValueHitZoneTarget
   {
      private readonly ILabelSource p_labeledObject;
      private readonly string             p_displayedText;

      internal LabelHitZoneTarget (ILabelSource labeledObject, string displayedText, double screenValue)
         : base( labeledObject.GetLabel(), screenValue )
      {
         p_displayedText  = displayedText;
         p_labeledObject = labeledObject;
      }

      /// <summary>
      /// Gets the labeled object whose label was hit.
      /// </summary>
      public ILabeledElement LabeledObject
      {
         get
         {
            return p_labeledObject.GetLabel();
         }
      }

      /// <summary>
      /// Gets the displayed text of the label which was hit.
      /// </summary>
      public string DisplayedText
      {
         get
         {
            return p_displayedText;
         }
      }

      /// <summary>
      /// This is a debugging aid.  No text is guaranteed.
      /// </summary>
      /// <returns>The result of this function is a string representation of the object.</returns>
      public override string ToString()
      {
         return string.Format( "{0} (Text: {1})", this.GetType().Name, DisplayedText );
      }

   }
}
