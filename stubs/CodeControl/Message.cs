// Stand-in for CodeControl's message bus (CodeControl.Message): a working replacement, not its code.
// Listeners are typed and called in the order added, for exactly the sent type; adding or removing a
// listener during a send is safe.
using System;
using System.Collections.Generic;

namespace CodeControl
{
    public class Message
    {
        static readonly Dictionary<Type, List<Delegate>> listeners = new Dictionary<Type, List<Delegate>>();

        public static void AddListener<T>(Action<T> callback) where T : Message => Listeners(typeof(T)).Add(callback);

        public static void RemoveListener<T>(Action<T> callback) where T : Message => Listeners(typeof(T)).Remove(callback);

        public static void Send<T>(T message) where T : Message
        {
            foreach (Action<T> callback in Listeners(typeof(T)).ToArray()) callback(message);
        }

        internal static void Reset() => listeners.Clear();

        static List<Delegate> Listeners(Type type)
        {
            if (!listeners.TryGetValue(type, out List<Delegate> list)) listeners[type] = list = new List<Delegate>();
            return list;
        }
    }
}
