#pragma warning disable 1591

namespace Daldetia {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {

			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;

			// aapt resource value: 0x7f020001
			public const int Splash = 2130837505;

			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130903041;

			// aapt resource value: 0x7f040000
			public const int Hello = 2130903040;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {

			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2130968576;

			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}


#pragma warning restore 1591
