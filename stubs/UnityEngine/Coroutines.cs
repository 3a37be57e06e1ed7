// Stand-in for Unity's coroutine types (the engine cannot be had here): Coroutine, WaitForSeconds (scaled time), waiting on a request; nested IEnumerators run as sub-coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Waits while keepWaiting is true (WWW is one).
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal bool done;
        private List<IEnumerator> stack = new List<IEnumerator>();
        private object wait;
        private double waitLeft;
        private int yieldFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
            stack.Add(routine);
        }

        // Runs until the next yield that waits (or the end).
        internal void Run()
        {
            while (!done)
            {
                IEnumerator top = stack[stack.Count - 1];
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done)
                    return;
                if (!more)
                {
                    stack.RemoveAt(stack.Count - 1);
                    done = stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    stack.Add((IEnumerator)y);
                    continue;
                }
                wait = y;
                waitLeft = y is WaitForSeconds ? ((WaitForSeconds)y).seconds : 0.0;
                yieldFrame = Time.frameCount;
                return;
            }
        }

        // Once a frame, after Update.
        internal void Step()
        {
            if (done || Time.frameCount <= yieldFrame)
                return;
            if (wait is WaitForSeconds)
            {
                waitLeft -= Time.deltaTime;
                if (waitLeft > 1e-5)
                    return;
            }
            else if (wait is Coroutine && !((Coroutine)wait).done)
                return;
            else if (wait is CustomYieldInstruction && ((CustomYieldInstruction)wait).keepWaiting)
                return;
            Run();
        }
    }
}
