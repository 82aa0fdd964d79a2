/*
 * Tracks objects through weak references to see whether they survive garbage collection:
 * PrepareMemoryLeakCheck adds each object under a name to the shared static list, and
 * CheckMemoryLeak forces a full collection, waits for pending finalizers, then counts entries
 * still alive.
 */
using System;
using System.Collections.Generic;

namespace BrareRel
{
    public static class MemoryLeakCheck
    {
        public class MyInfo
        {
            public WeakReference Reference;
            public string RefName;
            public MyInfo(WeakReference reference, string refName)
            {
                Reference = reference;
                RefName = refName;
            }
        }

        public static List<MyInfo> Reference = new List<MyInfo>();
        public static void PrepareMemoryLeakCheck(Object ObjToCheck, string Name)
        {
            // A WeakReference does not keep its target alive, so registering an object does not
            // itself make it survive.
            MyInfo curInfo = new MyInfo(new WeakReference(ObjToCheck), Name);
            Reference.Add(curInfo);
        }

        public static void CheckMemoryLeak()
        {
            // Dump memory leaks
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int refCount = 0;
            foreach (MyInfo curInfo in Reference)
            {
                if (curInfo.Reference.IsAlive)
                {
                    refCount++;
                }
            }
        }
    }
}
