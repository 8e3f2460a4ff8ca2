/*
 * Supplies toolbox icons for gauge components and prepares the design surface when a component is
 * dropped. ToolboxImageCache is a single instance built at type initialization; it cuts one strip
 * bitmap into images and files them by component name. GaugeToolboxBitmapAttribute takes the image
 * for its type from that cache and writes a copy into the base attribute's private image fields by
 * reflection. GaugeToolboxItem adds assembly references through the designer's type resolution
 * service before components are created.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;

[DefaultMemberAttribute("Item")]
internal class ToolboxImageCache
{
	private readonly System.Collections.Hashtable bitmaps; 

	private ToolboxImageCache() 
	{
		this.bitmaps = new System.Collections.Hashtable();
		// A failed load is only traced, which leaves the table empty so lookups return null
		// instead of the type initializer failing.
		try
		{
			this.Load();
		}
		catch (Exception ex)
		{
			Trace.WriteLine(string.Format("Error when loading the toolbox images. Message: {0} - Stack: {1}", ex.Message, ex.StackTrace));
		}
	}

	private static ToolboxImageCache instance = new ToolboxImageCache();

	/// <summary>
	/// Colour made transparent in the icons of inner types.
	/// </summary>
	public static Color TransparentColor
	{
		get
		{
			return Color.Magenta;
		}
	}

	public static ToolboxImageCache Instance
	{
		get
		{
			return instance;
		}
	}

	private void Load()
	{
		this.bitmaps.Clear();   
		string resourceName;
            
		// The device class reported by AngleMath picks which strip resource is loaded.
		if (AngleMath.GetTargetDevice() == TargetDevice.LowEnd)
		{
			resourceName = "Toolbox.Low";
		}
		else
		{
			resourceName = "Toolbox.High";
		}
						
		Bitmap bmp = AngleMath.LoadBitmapResource(resourceName);
		ImageList imageList = new ImageList();
		// AddStrip cuts the strip into images of the list's ImageSize (16 x 16 unless set), so the
		// strip's width decides how many icons there are.
		imageList.Images.AddStrip(bmp);

		for (int i = 0; i < imageList.Images.Count; i++)
		{
			string key;
                
			// Images 0 to 2 get their own keys, while image 3 and any after it share DigitalPanel,
			// so with more images the last one is kept.
			switch (i)
			{
				case 0: 
					key = "RadialGauge";
					break;
				case 1: 
					key = "HorizontalGauge";
					break;
				case 2:
					key = "VerticalGauge";
					break;
				case 3:
				default:
					key = "DigitalPanel";
					break;						
			}

			bitmaps[key] = imageList.Images[i];
		}			
	}

	/// <summary>
	/// For inner types, the icon is that of the parameter type of the first public one-parameter
	/// constructor found; other types use their own name.
	/// </summary>
	private static System.Type ResolveImageType(System.Type type)
	{
		System.Type local = null;
		if (AngleMath.IsInnerType(type))
		{
			ConstructorInfo[] constructors = type.GetConstructors();
			foreach (ConstructorInfo info in constructors)
			{
				if (info.GetParameters().Length == 1)
				{
					local = info.GetParameters()[0].ParameterType;
					break;
				}
			}
		}
		else
		{
			local = type;
		}
		return local;
	}

	public Image GetImage(System.Type type)
	{
		return this.GetImageByName(ResolveImageType(type).Name);
	}

	/// <summary>
	/// Matches by suffix. When several keys end with the name, the Hashtable's enumeration order
	/// picks which one is returned.
	/// </summary>
	public Image GetImageByName(string imageName)
	{
		if (bitmaps.Count == 0)
		{
			return null;
		}
		foreach (DictionaryEntry image in bitmaps)
		{
			string key = (string)image.Key;
			if (key.EndsWith(imageName))
			{
				return (Image)image.Value;
			}
		} 
		return null;
	}
}

[Serializable()]
internal class GaugeToolboxItem : ToolboxItem
{
	public GaugeToolboxItem(Type type) : base(type) {} 

	public GaugeToolboxItem() : base() {}

	/// <summary>
	/// Deserialization constructor: restores the item's state through the base Deserialize.
	/// </summary>
	private GaugeToolboxItem(    SerializationInfo info,    StreamingContext context) { Deserialize(info, context); }

	/// <summary>
	/// Before the base creates the components, the two assemblies named here are referenced through
	/// the type resolution service. Reference failures and a missing service are ignored, and
	/// creation still goes ahead.
	/// </summary>
	protected override IComponent[] CreateComponentsCore(IDesignerHost host)
	{
		if (host == null)
		{
			return base.CreateComponentsCore(host);
		}

		ITypeResolutionService typeResolutionService = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
		if (typeResolutionService != null)
		{
			try
			{
				AssemblyName assemblyName = new AssemblyName();
				AssemblyName assemblyName2 = new AssemblyName();
				assemblyName.Name = "DravoTec.Base";
				assemblyName2.Name = "DravoTec.WinForms.Gauge";
                       
				typeResolutionService.ReferenceAssembly(assemblyName);
				typeResolutionService.ReferenceAssembly(assemblyName2);
			}
			catch (Exception)
			{
			}
		}
		return base.CreateComponentsCore(host);
	}
}

// <summary>
//  Stores an icon for each gauge component that to be shown in the toolbox. 
// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal class GaugeToolboxBitmapAttribute : ToolboxBitmapAttribute
{        
	/// <summary>
	/// Sets a non-public instance field of ToolboxBitmapAttribute by name; if no such field exists,
	/// nothing changes and the base image stays.
	/// </summary>
	private void SetImage(Image bmp, string fieldName) 
	{
		Type type = typeof(ToolboxBitmapAttribute);
		FieldInfo fieldInfo = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic);
		if(fieldInfo != null)
			fieldInfo.SetValue(this, bmp);
	}

	public GaugeToolboxBitmapAttribute(Type type) : base(type)
	{
		Image image = ToolboxImageCache.Instance.GetImage(type);
		if(image == null) return;

		// Works on a copy so that MakeTransparent does not alter the cached image shared by every
		// attribute.
		image = (Image)image.Clone();

		Bitmap bitmap = new Bitmap(image);
		if(AngleMath.IsInnerType(type)) 
			bitmap.MakeTransparent(ToolboxImageCache.TransparentColor);

		if(bitmap != null)
		{
			// The same bitmap serves as both the small and the large image.
			SetImage(bitmap, "smallImage");
			SetImage(bitmap, "largeImage");
		}
	}
}
