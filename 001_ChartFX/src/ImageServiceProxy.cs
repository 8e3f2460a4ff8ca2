/*
 * Routes IImageService drawing, placement and lookup requests to a partner object through
 * reflection, one method matched by name per member. Graphics, Stream and the drawing structs are
 * passed straight through in the array, so the partner draws on the caller's Graphics and reads
 * the caller's stream, and the proxy disposes neither.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;
using System.Drawing;
using System.IO;

[TypeLabel("IImageService")]
internal class ImageServiceProxy : ReflectionBinder, IImageService {
	public ImageServiceProxy(object partner, Type partnerType) : base(partner, partnerType) { }

	#region IImageService Members

	void IImageService.DrawImage(Graphics graphics, Rectangle rect, object imageItem) {
		var member=TargetType().GetMethod("DrawImage");
		if(member==null) throw new Exception("Binding");

		object[] parameters={graphics, rect, imageItem};
		member.Invoke(Target(), parameters);
	}

	void IImageService.SetImageLocation(PointF focus, object imageItem) {
		var member=TargetType().GetMethod("SetImageLocation");
		if(member==null) throw new Exception("Binding");

		object[] parameters={focus, imageItem};
		member.Invoke(Target(), parameters);
	}

	bool IImageService.IsCustomSize(object imageItem) {
		var member=TargetType().GetMethod("IsCustomSize");
		if(member==null) throw new Exception("Binding");

		object[] parameters={imageItem};
		return (bool)member.Invoke(Target(), parameters);
	}

	bool IImageService.IsStretch(object imageItem) {
		var member=TargetType().GetMethod("IsStretch");
		if(member==null) throw new Exception("Binding");

		object[] parameters={imageItem};
		return (bool)member.Invoke(Target(), parameters);
	}

	/// <summary>
	/// GetImage and GetImageIndex go in opposite directions, from index to image and from item to
	/// index; the image comes back as an untyped object.
	/// </summary>
	object IImageService.GetImage(int imageIndex) {
		var member=TargetType().GetMethod("GetImage");
		if(member==null) throw new Exception("Binding");

		object[] parameters={imageIndex};
		return member.Invoke(Target(), parameters);
	}

	int IImageService.GetImageIndex(object item) {
		var member=TargetType().GetMethod("GetImageIndex");
		if(member==null) throw new Exception("Binding");

		object[] parameters={item};
		// The unboxing cast needs exactly an int; a boxed long or short from the partner would
		// throw InvalidCastException.
		return (int)member.Invoke(Target(), parameters);
	}

	void IImageService.DrawCenteredImageFromStream(Graphics graphics, SizeF size, Stream stream, bool stretch) {
		var member=TargetType().GetMethod("DrawCenteredImageFromStream");
		if(member==null) throw new Exception("Binding");

		object[] parameters={graphics, size, stream, stretch};
		member.Invoke(Target(), parameters);
	}

	#endregion
}
