// Stand-in for UnityEngine.Events (the engine is not rebuilt): listeners wired by the scene
// (persistent, copied by Instantiate) and listeners added at run time (not copied).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        List<(object target, MethodInfo method, object[] args)> persistent = new List<(object, MethodInfo, object[])>();
        protected List<Delegate> runtime = new List<Delegate>();

        /// <summary>What the scene file wires: a method of a component, with its fixed arguments.</summary>
        public void AddPersistentListener(Delegate call, params object[] args) => persistent.Add((call.Target, call.Method, args));

        /// <summary>Removes the run-time listeners only, as Unity does.</summary>
        public void RemoveAllListeners() => runtime.Clear();

        protected void Fire(params object[] args)
        {
            foreach (var p in persistent.ToList())
                if (!(p.target is Object o) || o) p.method.Invoke(p.target, p.args.Length > 0 ? p.args : args);
            foreach (Delegate d in runtime.ToList()) d.DynamicInvoke(args);
        }

        internal UnityEventBase Copy(Func<object, object> map)
        {
            UnityEventBase e = (UnityEventBase)MemberwiseClone();
            e.runtime = new List<Delegate>();
            e.persistent = persistent.Select(p => (map(p.target), p.method, p.args)).ToList();
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => runtime.Add(call);
        public void Invoke() => Fire();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => runtime.Add(call);
        public void Invoke(T0 arg0) => Fire(arg0);
    }
}
