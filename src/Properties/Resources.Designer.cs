namespace steeringWheelTraining.Properties;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[CompilerGenerated]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal Resources()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static ResourceManager ResourceManager {
		get {
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("steeringWheelTraining.Properties.Resources", typeof(Resources).Assembly);
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal static CultureInfo Culture {
		get {
			return resourceCulture;
		}
		set {
			resourceCulture = value;
		}
	}

	internal static Bitmap correct => (Bitmap)ResourceManager.GetObject("correct", resourceCulture);

	internal static Bitmap cross => (Bitmap)ResourceManager.GetObject("cross", resourceCulture);

	internal static Bitmap emvlogo_banner_with_slogan => (Bitmap)ResourceManager.GetObject("emvlogo_banner_with_slogan", resourceCulture);

	internal static Icon icon => (Icon)ResourceManager.GetObject("icon", resourceCulture);

	internal static Bitmap lightGreen => (Bitmap)ResourceManager.GetObject("lightGreen", resourceCulture);

	internal static Bitmap lightRed => (Bitmap)ResourceManager.GetObject("lightRed", resourceCulture);

	internal static Bitmap rfidBg => (Bitmap)ResourceManager.GetObject("rfidBg", resourceCulture);
}
