namespace FENRATRA.communication.Properties
{
	using System.Reflection;
	
	
	/// <summary>
	///   Клас за ресурси с обозначен тип и т.н., предназначен за търсене в локализирани низове и др.
	/// </summary>
	// Този клас се генерира автоматично от класа StronglyTypedResourceBuilder
	// чрез инструмент чрез използване на средствата на ResGen или Visual Studio.
	// За да добавите или премахнете член, редактирайте файла .ResX и след това изпълнете ResGen
	// отново или пресъздайте проекта си от Visual Studio.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   Връща кеширания екземпляр ResourceManager, използван от този клас.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FENRATRA.communication.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Презаписва свойството CurrentUICulture на текущата нишка за всички
		///   извиквания за търсене на ресурси чрез използване на този силно типизиран клас за ресурси.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
	}
}
