using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Reflection;
using System.Resources;

namespace sm_main_hak.Properties
{
	/// <summary>
	///   지역화된 문자열 등을 찾기 위한 강력한 형식의 리소스 클래스입니다.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		///    이 강력한 형식의 리소스 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를
		///    반환합니다.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = dravalio.schoolmaster.gipillogin.Properties.Resources.ResourceManager; // 010's: a missing image is blank
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대한 현재 스레드의 CurrentUICulture
		///   속성을 재정의합니다.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_back
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_back", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_back_b7
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_back_b7", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_back_c
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_back_c", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_back_m
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_back_m", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_next
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_next", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_next_b7
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_next_b7", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_next_c
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_next_c", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap blue17_next_m
		{
			get
			{
				object @object = ResourceManager.GetObject("blue17_next_m", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap crimsonn
		{
			get
			{
				object @object = ResourceManager.GetObject("crimsonn", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap darkturquioise
		{
			get
			{
				object @object = ResourceManager.GetObject("darkturquioise", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap fuchsia
		{
			get
			{
				object @object = ResourceManager.GetObject("fuchsia", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap fuchsia_small
		{
			get
			{
				object @object = ResourceManager.GetObject("fuchsia_small", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap gohuil
		{
			get
			{
				object @object = ResourceManager.GetObject("gohuil", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap grayy
		{
			get
			{
				object @object = ResourceManager.GetObject("grayy", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap huupil
		{
			get
			{
				object @object = ResourceManager.GetObject("huupil", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap lightgrayy
		{
			get
			{
				object @object = ResourceManager.GetObject("lightgrayy", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal static global::System.Drawing.Bitmap pawngreenn
		{
			get
			{
				object @object = ResourceManager.GetObject("pawngreenn", resourceCulture);
				return (global::System.Drawing.Bitmap)@object;
			}
		}

		internal Resources()
		{
		}
	}
}
