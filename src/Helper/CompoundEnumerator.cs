/*
 * Non-generic enumerator that walks several enumerators one after another as a single sequence.
 * MoveNext advances the current inner enumerator and moves on to the next when that one runs dry,
 * skipping empty ones. Once all are exhausted it stays finished until Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ellemex.Framework.UXLibrary.Helper
{
    public class CompoundEnumerator : IEnumerator
    {
        private IEnumerator[] enumerators;
        private Int32 currentEnumeratorIndex = -1;
        private IEnumerator currentEnumerator;
        private bool enumerationStarted = false;
        private bool enumerationFinished = false;

        public CompoundEnumerator(params IEnumerator[] enumerators)
        {
            this.enumerators = enumerators;
        }

        public object Current
        {
            get 
            {
                // Current is only valid after a MoveNext that returned true.
                if (!enumerationStarted) throw new InvalidOperationException("Enumeration not started");
                if (enumerationFinished) throw new InvalidOperationException("Enumeration already finished");
                    
                return currentEnumerator.Current;
            }
        }

        public bool MoveNext()
        {
            if(enumerationFinished)
                return false;
            
            // On the first call the loop body runs before any inner MoveNext, which selects the
            // first enumerator. For inner sequences {a}, {}, {b}: the first call yields a, the
            // second skips the empty one and yields b, and the third sees that index 2 is the last
            // one and returns false.
            while(!enumerationStarted || !currentEnumerator.MoveNext())
            {
                enumerationStarted = true;

                // With no enumerators at all, index -1 equals Length - 1, so the first call
                // already finishes.
                if (currentEnumeratorIndex >= enumerators.Length - 1)
                {
                    enumerationFinished = true;
                    return false;
                }
                currentEnumerator = enumerators[++currentEnumeratorIndex];
            }
            return true;
        }

        public void Reset()
        {
            // Every inner enumerator is reset, so Reset fails if any of them does not support
            // resetting.
            foreach (var enumerator in enumerators)
            {
                enumerator.Reset();
            }
            currentEnumerator = null;
            currentEnumeratorIndex = -1;
            enumerationStarted = false;
            enumerationFinished = false;
        }
    }
}
