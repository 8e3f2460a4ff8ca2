/*
 * Gives typed access to a list of BaseImage elements, such as bitmap and vector pictures. Every
 * operation passes to the base collection's item methods, so what happens on a missing or
 * duplicate image is decided there. The indexer casts the stored item back to BaseImage.
 */
using System.ComponentModel;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Collection of images.
	/// </summary>
	[Editor("ChartFX.Designer.Gauge.ImageCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
	public sealed class ImageCollection : BaseGaugeElementCollection
	{
		internal ImageCollection(BaseGauge gauge) : base(gauge)
		{
		}

		/// <summary>
		/// Gets the image at the specified index.
		/// </summary>
		/// <param name="index">A position in the collection.</param>
		/// <value>The image.</value>
		[NotifyParentProperty(true)]
		public BaseImage this[int index] { get { return (BaseImage)List[index]; } }
		/// <summary>
		/// Removes the specified image.
		/// </summary>
		/// <param name="image">The image to remove.</param>
		public void Remove(BaseImage image)
		{
			// Removal goes through the base collection, which decides what happens when the image
			// is not present.
			RemoveItem(image);
		}
		/// <summary>
		/// Returns the index of the specified image.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <returns></returns>
		public int IndexOf(BaseImage image)
		{
			return IndexOfItem(image);
		}
		/// <summary>
		/// Adds the specified image.
		/// </summary>
		/// <param name="image">The image to add.</param>
		/// <returns></returns>
		public int Add(BaseImage image)
		{
			// Returns the position that the base collection's AddItem reports.
			return AddItem(image);
		}
		/// <summary>
		/// Inserts the specified image at the specified position.
		/// </summary>
		/// <param name="index">The position.</param>
		/// <param name="image">The image to insert.</param>
		public void Insert(int index, BaseImage image)
		{
			InsertItem(index, image);
		}
		/// <summary>
		/// Adds the images at the end of the collection.
		/// </summary>
		/// <param name="images">The array of images to add.</param>
		public void AddRange(BaseImage[] images)
		{
			// Images are added one at a time through Add. If one add throws, the images before it
			// stay in the collection, and a null array throws before any image is added.
			foreach (BaseImage bi in images) Add(bi);
		}
		/// <summary>
		/// Determines whether the collection contains the specified image.
		/// </summary>
		/// <param name="image">The image to look for.</param>
		/// <returns>True if the collection contans the image; otherwise false.</returns>
		public bool Contains(BaseImage image)
		{
			return ContainsItem(image);
		}
	}
}
