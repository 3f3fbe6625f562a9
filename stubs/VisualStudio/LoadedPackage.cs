// Stand-in for Visual Studio itself: a loaded package and what its registration attributes register.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// A package the environment loaded: what its attributes register (editors per extension, tool windows, menu
	/// resource, directive processors, code generators), read as Visual Studio reads them at registration, and the
	/// sited package.
	/// </summary>
	internal sealed class LoadedPackage
	{
		private LoadedPackage(Type packageType)
		{
			this.PackageType = packageType;
		}

		internal Type PackageType { get; }
		internal Package Package { get; private set; }
		internal readonly List<EditorRegistration> Editors = new List<EditorRegistration>();
		internal readonly List<Type> ToolWindows = new List<Type>();
		internal readonly Dictionary<string, Type> DirectiveProcessors = new Dictionary<string, Type>();
		internal readonly List<CodeGeneratorRegistration> CodeGenerators = new List<CodeGeneratorRegistration>();
		internal int MenuResourceId { get; private set; }
		internal CommandTable CommandTable { get; private set; }

		/// <summary>The package's menu command service (made by the real Shell Package).</summary>
		internal IMenuCommandService MenuCommandService
		{
			get { return this.Package == null ? null : (IMenuCommandService)((IServiceProvider)this.Package).GetService(typeof(IMenuCommandService)); }
		}

		/// <summary>Reads the registration attributes of a package class.</summary>
		internal static LoadedPackage Register(Type packageType)
		{
			LoadedPackage package = new LoadedPackage(packageType);
			ResourceManager resources = PackageResources(packageType.Assembly);
			for (Type type = packageType; type != null && type != typeof(Package); type = type.BaseType)
			{
				foreach (CustomAttributeData attribute in type.GetCustomAttributesData())
				{
					IList<CustomAttributeTypedArgument> args = attribute.ConstructorArguments;
					switch (attribute.AttributeType.Name)
					{
						case "ProvideEditorExtensionAttribute":
							package.Editors.Add(new EditorRegistration(FactoryGuid(args[0].Value), (string)args[1].Value, (int)args[2].Value));
							break;
						case "ProvideToolWindowAttribute":
							package.ToolWindows.Add((Type)args[0].Value);
							break;
						case "ProvideMenuResourceAttribute":
							package.MenuResourceId = Convert.ToInt32(args[0].Value);
							break;
						case "ProvideDirectiveProcessorAttribute":
							package.DirectiveProcessors[(string)args[1].Value] = (Type)args[0].Value;
							break;
					}
				}
				foreach (CustomAttributeData attribute in type.GetCustomAttributesData().Where(a => a.AttributeType.Name == "ProvideEditorFactoryAttribute"))
				{
					Guid factory = ((Type)attribute.ConstructorArguments[0].Value).GUID;
					string name = resources == null ? null : resources.GetString(Convert.ToString(attribute.ConstructorArguments[1].Value));
					foreach (EditorRegistration editor in package.Editors.Where(e => e.FactoryGuid == factory)) editor.Name = name;
				}
			}
			foreach (Type type in SafeTypes(packageType.Assembly))
			{
				foreach (CustomAttributeData attribute in type.GetCustomAttributesData().Where(a => a.AttributeType.Name == "ProvideCodeGeneratorAttribute"))
				{
					package.CodeGenerators.Add(new CodeGeneratorRegistration((string)attribute.ConstructorArguments[1].Value));
				}
			}
			if (package.MenuResourceId != 0 && resources != null)
			{
				byte[] vsct = resources.GetObject(package.MenuResourceId.ToString(System.Globalization.CultureInfo.InvariantCulture)) as byte[];
				if (vsct != null) package.CommandTable = CommandTable.Parse(vsct);
			}
			return package;
		}

		/// <summary>Creates the package and sites it with the environment, which runs its Initialize.</summary>
		internal void Site(Microsoft.VisualStudio.OLE.Interop.IServiceProvider environment)
		{
			this.Package = (Package)Activator.CreateInstance(this.PackageType, true);
			ErrorHandler.ThrowOnFailure(((IVsPackage)this.Package).SetSite(environment));
		}

		/// <summary>The package assembly's VSPackage resources (name resources, images, command table), or null.</summary>
		private static ResourceManager PackageResources(Assembly assembly)
		{
			string name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".VSPackage.resources", StringComparison.Ordinal));
			return name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
		}

		private static Guid FactoryGuid(object value)
		{
			Type type = value as Type;
			return type != null ? type.GUID : new Guid(value.ToString());
		}

		private static IEnumerable<Type> SafeTypes(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}
	}

	/// <summary>An editor registered for a file extension.</summary>
	internal sealed class EditorRegistration
	{
		internal EditorRegistration(Guid factoryGuid, string extension, int priority)
		{
			this.FactoryGuid = factoryGuid;
			this.Extension = extension.StartsWith(".", StringComparison.Ordinal) ? extension : "." + extension;
			this.Priority = priority;
		}

		internal Guid FactoryGuid { get; }
		internal string Extension { get; }
		internal int Priority { get; }
		internal string Name { get; set; }
	}

	/// <summary>A custom tool (single file generator) a package registers.</summary>
	internal sealed class CodeGeneratorRegistration
	{
		internal CodeGeneratorRegistration(string name)
		{
			this.Name = name;
		}

		internal string Name { get; }
	}
}
