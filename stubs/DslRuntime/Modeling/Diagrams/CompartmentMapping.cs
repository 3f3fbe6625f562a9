// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Ties a compartment (by name) to the elements it shows.</summary>
    public class CompartmentMapping
    {
        internal CompartmentMapping(string compartmentId) { this.CompartmentId = compartmentId; }

        /// <summary>The name of the compartment filled by this mapping.</summary>
        public string CompartmentId { get; }

        /// <summary>Fills the compartment of <paramref name="parent"/> from the parent's subject and re-lays out the shape.</summary>
        public void InitializeCompartmentShape(CompartmentShape parent)
        {
            if (parent == null) throw new System.ArgumentNullException("parent");
            this.Fill(parent);
            parent.LayOutCompartments();
        }

        internal virtual void Fill(CompartmentShape parent) { }
    }
}
