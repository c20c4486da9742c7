// Stand-in for the UnityScript runtime (UnityScript.Lang) that WrongPath_Script was converted
// against: only the members it calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    // UnityScript's growable array of any values.
    public class Array : List<object>
    {
        public int length => Count;
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) => ((IEnumerable) collection).GetEnumerator();

        // Writes a changed value back into the collection; the scripts iterate over references,
        // so there is nothing to write.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }
}
