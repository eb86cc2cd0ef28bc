/*
 * Finds data-model types and actions by reflection and creates connections and values. Activate
 * scans each loaded assembly not yet scanned, keeping only this library's own assembly and those
 * that reference it by name. A type becomes an entry when it exposes at least one value, and
 * bbDMAction subclasses are instantiated into Actions. Name lookups that miss run Activate again,
 * so assemblies loaded later are picked up on demand.
 */
using System.Reflection;

namespace lornerex.App.Datamodel
{
    public class bbDatamodel
    {
        #region constructor

        internal bbDatamodel()
        {
            _DMTypes.Clear();
            _RegisteredAssemblies.Clear();
        }

        internal void Activate()
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!_RegisteredAssemblies.Contains(a))
                {
                    RegisterAssembly(a);
                    // Recorded only after registration, so if GetTypes throws, the assembly stays
                    // unrecorded and is tried again on the next Activate.
                    _RegisteredAssemblies.Add(a);
                }
            }
        }

        #endregion constructor

        #region events

        #endregion events

        #region definitions

        private List<Assembly> _RegisteredAssemblies = new List<Assembly>();
        private bbDMActions _Actions = new bbDMActions();
        private List<_DMType> _DMTypes = new List<_DMType>();

        #endregion definitions

        #region public

        public bbDMActions Actions => _Actions;

        public bbDMConnection CreateConnection(string address) => new bbDMConnection(this, address);

        public bbDMValue CreateValue(string address = null)
        {
            bbDMValue ret = new bbDMValue(this);
            if (address != null) ret.DMAddress = address;
            return ret;
        }

        #endregion public

        #region internal

        internal _DMType DMTypeForFullName(string name)
        {
            foreach (var t in _DMTypes)
            {
                // Compares Type.Name, the short name without namespace, and the first match wins;
                // a miss triggers one rescan before returning null.
                if (t.Type.Name == name) return t;
            }
            Activate();
            foreach (var t in _DMTypes)
            {
                if (t.Type.Name == name) return t;
            }
            return null;
        }

        /// <summary>
        /// Description of the registered data type with the given short name; null when unknown.
        /// </summary>
        internal Info.bbDMClassDescription FindClassDescription(string name)
        {
            return DMTypeForFullName(name)?.Description;
        }

        #endregion internal

        #region private methods

        private _DMType DMTypeForType(Type t)
        {
            foreach (var dmt in _DMTypes)
            {
                if (dmt.Type == t) return dmt;
            }
            return null;
        }

        private bool AssemblyReferenceAppCore(Assembly assembly)
        {
            if (assembly == typeof(bbDatamodel).Assembly) return true;
            var cbb = typeof(bbDatamodel).Assembly.GetName();
            foreach (var an in assembly.GetReferencedAssemblies())
            {
                // Only simple assembly names are compared, so a reference to any version counts.
                if (an.Name == cbb.Name) return true;
            }
            return false;
        }

        private void RegisterType(Type t)
        {
            if (DMTypeForType(t) != null) return;
            var _dmt = new _DMType(t);
            if (_dmt.Values().Count > 0) _DMTypes.Add(_dmt);
            // The type needs a public parameterless constructor, and a duplicate ActionID makes
            // AddAction throw, which stops the scan of that assembly.
            if (t.IsSubclassOf(typeof(bbDMAction))) _Actions.AddAction(Activator.CreateInstance(t) as bbDMAction);
        }

        private void RegisterAssembly(Assembly assembly)
        {
            if (!AssemblyReferenceAppCore(assembly)) return;
            foreach (var t in assembly.GetTypes())
            {
                RegisterType(t);
            }
        }

        #endregion private methods
    }
}
