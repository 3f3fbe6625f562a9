// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Validation), written from this project's callers:
// validation by discovering the [ValidationMethod] methods (private ones too) of the elements' classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
    /// <summary>When a validation method runs.</summary>
    [Flags]
    public enum ValidationCategories
    {
        Open = 1,
        Save = 2,
        Menu = 4,
        Load = 8,
    }

    /// <summary>Whether the validation methods of a class run.</summary>
    public enum ValidationState
    {
        Enabled,
        Disabled,
    }

    /// <summary>Severity of a validation message.</summary>
    internal enum ViolationType
    {
        Error,
        Warning,
    }

    /// <summary>Marks a method (taking a ValidationContext) that validates its element in the given categories.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ValidationMethodAttribute : Attribute
    {
        public ValidationMethodAttribute(ValidationCategories categories) { this.Categories = categories; }
        internal ValidationCategories Categories { get; }
    }

    /// <summary>Turns the validation methods of a class on or off.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ValidationStateAttribute : Attribute
    {
        public ValidationStateAttribute(ValidationState state) { this.State = state; }
        internal ValidationState State { get; }
    }

    /// <summary>A message a validation method logged, with the elements it is about.</summary>
    public class ValidationMessage
    {
        internal ValidationMessage(ViolationType type, string description, string code, IList<ModelElement> elements)
        {
            this.Type = type;
            this.Description = description;
            this.Code = code;
            this.ReferencedModelElements = elements;
        }

        internal ViolationType Type { get; }
        internal string Description { get; }
        internal string Code { get; }
        internal IList<ModelElement> ReferencedModelElements { get; }

        public override string ToString() { return this.Type + " " + this.Code + ": " + this.Description; }
    }

    /// <summary>Receives the messages of a validation controller.</summary>
    public class ValidationMessageObserver
    {
        protected virtual void OnValidationMessageAdded(ValidationMessage addedMessage) { }

        internal void Notify(ValidationMessage message) { this.OnValidationMessageAdded(message); }
    }

    /// <summary>Collects the messages of one validation run.</summary>
    public class ValidationContext
    {
        private readonly ValidationController controller;

        internal ValidationContext(ValidationController controller)
        {
            this.controller = controller;
        }

        public void LogError(string description, string code, params ModelElement[] elements)
        {
            this.controller.AddMessage(new ValidationMessage(ViolationType.Error, description, code, elements ?? new ModelElement[0]));
        }
    }

    /// <summary>Runs the validation methods of elements and passes their messages to its observers.</summary>
    public class ValidationController
    {
        private readonly List<ValidationMessageObserver> observers = new List<ValidationMessageObserver>();
        /// <summary>The observers, for the Visual Studio controller that clears its Error List observers before a run.</summary>
        internal IList<ValidationMessageObserver> Observers { get { return this.observers; } }
        private bool hasErrors;

        public void AddObserver(ValidationMessageObserver observer)
        {
            if (observer != null && !this.observers.Contains(observer)) this.observers.Add(observer);
        }

        public void RemoveObserver(ValidationMessageObserver observer) { this.observers.Remove(observer); }

        public bool Validate(Partition partition, ValidationCategories categories)
        {
            if (partition == null) throw new ArgumentNullException("partition");
            return this.Validate(partition.Store.ElementDirectory.AllElements.Where(e => e.Partition == partition).ToList(), categories);
        }

        public bool Validate(Store store, ValidationCategories categories)
        {
            if (store == null) throw new ArgumentNullException("store");
            return this.Validate(store.ElementDirectory.AllElements, categories);
        }

        /// <summary>Runs, for each element, the validation methods of its class that have one of the categories; true when no error was logged.</summary>
        public bool Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
        {
            if (elements == null) throw new ArgumentNullException("elements");
            this.hasErrors = false;
            this.OnValidationStarting();
            ValidationContext context = new ValidationContext(this);
            foreach (ModelElement element in elements.Distinct().ToList())
            {
                if (element.IsDeleted) continue;
                ValidationStateAttribute state = (ValidationStateAttribute)Attribute.GetCustomAttribute(element.GetType(), typeof(ValidationStateAttribute), true);
                if (state != null && state.State == ValidationState.Disabled) continue;
                foreach (MethodInfo method in ValidationMethods(element.GetType(), categories))
                {
                    try
                    {
                        method.Invoke(element, new object[] { context });
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            return !this.hasErrors;
        }

        /// <summary>Called before a run; the Visual Studio controller clears its list there.</summary>
        internal virtual void OnValidationStarting() { }

        internal virtual void AddMessage(ValidationMessage message)
        {
            if (message.Type == ViolationType.Error) this.hasErrors = true;
            foreach (ValidationMessageObserver observer in this.observers.ToList()) observer.Notify(message);
        }

        /// <summary>The methods of <paramref name="type"/> and its bases marked for one of the categories, each once.</summary>
        private static IEnumerable<MethodInfo> ValidationMethods(Type type, ValidationCategories categories)
        {
            HashSet<string> seen = new HashSet<string>();
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                foreach (MethodInfo method in current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ValidationMethodAttribute attribute = (ValidationMethodAttribute)Attribute.GetCustomAttribute(method, typeof(ValidationMethodAttribute), false);
                    if (attribute == null || (attribute.Categories & categories) == 0) continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != 1 || parameters[0].ParameterType != typeof(ValidationContext)) continue;
                    if (method.IsVirtual && !seen.Add(method.GetBaseDefinition().DeclaringType.FullName + "." + method.Name)) continue;
                    yield return method;
                }
            }
        }
    }
}
