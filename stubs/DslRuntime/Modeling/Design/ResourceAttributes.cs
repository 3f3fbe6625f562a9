// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Design), written from this project's callers:
// display names read from the domain model's resource set.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling.Design
{
    /// <summary>Names the resource that holds a domain object's description (the stand-in shows no descriptions).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DescriptionResourceAttribute : Attribute
    {
        public DescriptionResourceAttribute(string resourceName, Type resourceType, string resourceManagerName) { }
    }

    /// <summary>Names the resource that holds a domain object's display name.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DisplayNameResourceAttribute : Attribute
    {
        private readonly string resourceName;
        private readonly Type resourceType;
        private readonly string resourceManagerName;

        public DisplayNameResourceAttribute(string resourceName, Type resourceType, string resourceManagerName)
        {
            this.resourceName = resourceName;
            this.resourceType = resourceType;
            this.resourceManagerName = resourceManagerName;
        }

        internal string GetString() { return Lookup(this.resourceType, this.resourceManagerName, this.resourceName); }

        /// <summary>The string <paramref name="name"/> of the resource set <paramref name="baseName"/> in the assembly of <paramref name="type"/>, or null.</summary>
        internal static string Lookup(Type type, string baseName, string name)
        {
            if (type == null || string.IsNullOrEmpty(baseName) || string.IsNullOrEmpty(name)) return null;
            try
            {
                return new ResourceManager(baseName, type.Assembly).GetString(name, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
