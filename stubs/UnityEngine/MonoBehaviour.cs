// A plain stand-in for the Unity engine, which hosts these scripts and is not rebuilt here:
// behaviours with their coroutines and repeating invokes, run by Host.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                Toggled();
            }
        }

        internal virtual void Toggled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override void Toggled()
        {
            if (awoken && gameObject.activeInHierarchy)
                Host.Send(this, enabled ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Returns nothing, while Unity's StartCoroutine returns a Coroutine that can be yielded on
        /// or stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Start(this, routine, null);
        }

        public void StartCoroutine(string methodName, object value)
        {
            Host.Start(this, Host.Call(this, methodName, value) as IEnumerator, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Host.Stop(this, methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.Repeat(this, methodName, time, repeatRate);
        }

        public bool IsInvoking(string methodName)
        {
            return Host.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}
