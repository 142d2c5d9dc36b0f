// The stand-in's driver, the only part that is not Unity's: the engine host runs frames with it
// on a simulated clock with a fixed step, so that waits of seconds take no real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public float wake;
            public WWW request;
            public bool done;
        }

        class Invoke
        {
            public MonoBehaviour owner;
            public string name;
            public float next;
            public float rate;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invoke> invokes = new List<Invoke>();
        static int frame;

        // Runs frames for this span of game time. Behaviours that a frame finds not yet started get
        // Awake, OnEnable, then Start; then FixedUpdate, due invokes and coroutines run.
        public static void Run(float seconds)
        {
            for (int end = frame + (int)Math.Round(seconds / Step); frame < end;)
            {
                Time.fixedTime = ++frame * Step;
                var fresh = Behaviours().Where(behaviour => !behaviour.awoken).ToList();
                foreach (var behaviour in fresh)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                foreach (var behaviour in fresh)
                    if (behaviour.enabled && !behaviour.destroyed)
                        Send(behaviour, "OnEnable");
                foreach (var behaviour in Behaviours())
                    if (behaviour.awoken && !behaviour.started && behaviour.enabled && !behaviour.destroyed)
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                // Only FixedUpdate is sent each frame; Unity's Update and LateUpdate are never
                // called here.
                foreach (var behaviour in Behaviours())
                    if (behaviour.started && behaviour.enabled && !behaviour.destroyed)
                        Send(behaviour, "FixedUpdate");
                invokes.RemoveAll(invoke => invoke.owner.destroyed);
                foreach (var invoke in invokes.ToList())
                    if (invoke.next <= Time.fixedTime)
                    {
                        invoke.next += invoke.rate;
                        Send(invoke.owner, invoke.name);
                    }
                foreach (var routine in routines.ToList())
                    if (routine.frame < frame && (routine.request != null || routine.wake <= Time.fixedTime))
                        Resume(routine);
                // A routine ends only when done or when its owner is destroyed. Unity also stops
                // coroutines when the owner's GameObject is deactivated, which does not happen
                // here.
                routines.RemoveAll(routine => routine.done || routine.owner.destroyed);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.all.Where(gameObject => gameObject.activeInHierarchy)
                .SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
        }

        // Calls a message, public or not, as the engine does; what it throws is printed.
        internal static object Call(MonoBehaviour behaviour, string name, object value)
        {
            var method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            try
            {
                return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        // A message that returns IEnumerator runs as a coroutine.
        internal static void Send(MonoBehaviour behaviour, string name)
        {
            Start(behaviour, Call(behaviour, name, null) as IEnumerator, null);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (body == null)
                return;
            var routine = new Routine { owner = owner, body = body, name = name };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (routine.done || routine.owner.destroyed)
                return;
            // Blocks the thread until the request finishes. Unity instead resumes a coroutine
            // yielding a WWW on a later frame once it is done, without blocking.
            routine.request?.Wait();
            routine.frame = frame;
            try
            {
                routine.done = !routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                routine.done = true;
            }
            if (routine.done)
                return;
            routine.request = routine.body.Current as WWW;
            routine.wake = Time.fixedTime + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (var routine in routines)
                if (routine.owner == owner && routine.name == name)
                    routine.done = true;
        }

        internal static void Repeat(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new Invoke { owner = owner, name = name, next = Time.fixedTime + time, rate = rate });
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Any(invoke => invoke.owner == owner && invoke.name == name);
        }
    }
}
