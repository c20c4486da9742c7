// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang) that mainmenu and
// WrongPath_Script were converted against: only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // The scripts add only where one side is a string, which makes it a concatenation.
        public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);

        public static object Coerce(object value, Type toType) =>
            toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    // UnityScript's growable array of any values.
    public class Array : List<object>
    {
        public int length => Count;

        public static implicit operator Array(System.Array items)
        {
            var array = new Array();
            foreach (var item in items)
                array.Add(item);
            return array;
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) => ((IEnumerable) collection).GetEnumerator();

        // Writes a changed value back into the collection; the scripts iterate over references,
        // so there is nothing to write.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }
}
