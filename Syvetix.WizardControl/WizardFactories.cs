using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Syvetix.WizardControl.WizardFactories
{
    /// <summary>Gives the wizard its state, its first page and the page after the page named id.</summary>
    public interface IWizardFactory
    {
        WizardState GetState();
        WizardPage GetFirst();
        WizardPage GetNext(string id);
    }

    /// <summary>
    /// Factory base that keeps one state (created from stateType when none was set) and one
    /// instance of each page, found by class name.
    /// </summary>
    public abstract class StateSavingBaseFactory : IWizardFactory
    {
        private readonly Type stateType;
        private WizardState state;
        private readonly Dictionary<string, WizardPage> pages = new Dictionary<string, WizardPage>();

        protected StateSavingBaseFactory(Type stateType)
        {
            this.stateType = stateType;
        }

        WizardState IWizardFactory.GetState()
        {
            return state ?? (state = (WizardState)Activator.CreateInstance(stateType));
        }

        public void SetState(WizardState state)
        {
            this.state = state;
        }

        public abstract WizardPage GetFirst();

        public abstract WizardPage GetNext(string id);

        /// <summary>
        /// The page whose class is named id, created once. It is looked up in the factory's
        /// namespace and below, first in the factory's assembly, then the program's, then any
        /// loaded one (pages may live in the exe while the factory lives in a library).
        /// </summary>
        protected WizardPage GetCachedPage(string id)
        {
            WizardPage page;
            if (pages.TryGetValue(id, out page))
                return page;
            string ns = GetType().Namespace;
            Type type = new[] { GetType().Assembly, Assembly.GetEntryAssembly() }
                .Concat(AppDomain.CurrentDomain.GetAssemblies())
                .Where(a => a != null).Distinct()
                .SelectMany(LoadableTypes)
                .FirstOrDefault(t => t.Name == id && !t.IsAbstract && typeof(WizardPage).IsAssignableFrom(t)
                    && (t.Namespace == ns || (t.Namespace ?? "").StartsWith(ns + ".")));
            if (type == null)
                throw new InvalidOperationException("No wizard page class named " + id + " in namespace " + ns);
            page = (WizardPage)Activator.CreateInstance(type, true);
            pages[id] = page;
            return page;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
