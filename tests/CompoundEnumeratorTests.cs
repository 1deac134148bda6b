/*
 * Checks that CompoundEnumerator chains several IEnumerator instances into one sequence, yields
 * items in argument order, skips empty inner enumerators, restarts fully after Reset and follows
 * the usual Current contract.
 */
using System.Collections;
using System.Collections.Generic;
using Ellemex.Framework.UXLibrary.Helper;
using Xunit;

namespace Elterix.UXLibrary.Tests
{
    public class CompoundEnumeratorTests
    {
        /// <summary>
        /// Drains the enumerator through MoveNext and Current only, collecting items in the order
        /// they arrive.
        /// </summary>
        private static List<object> ReadAll(IEnumerator enumerator)
        {
            var items = new List<object>();
            while (enumerator.MoveNext())
            {
                items.Add(enumerator.Current);
            }
            return items;
        }

        [Fact]
        public void WalksTheEnumeratorsInTurnSkippingEmptyOnesAndRestartsAfterReset()
        {
            var enumerator = new CompoundEnumerator(
                new object[0].GetEnumerator(), new object[] { "a", "b" }.GetEnumerator(),
                new object[0].GetEnumerator(), new object[] { "c" }.GetEnumerator());

            Assert.Equal(new object[] { "a", "b", "c" }, ReadAll(enumerator));
            Assert.False(enumerator.MoveNext());

            // The second read yields all three items again, so Reset must also rewind the inner
            // array enumerators.
            enumerator.Reset();
            Assert.Equal(new object[] { "a", "b", "c" }, ReadAll(enumerator));
        }

        [Fact]
        public void WithoutItemsItFinishesAtOnceAndHasNoCurrent()
        {
            var enumerator = new CompoundEnumerator(new object[0].GetEnumerator());

            // Current throws InvalidOperationException both before the first MoveNext and after
            // the end; a chain built from no enumerators at all finishes at once.
            Assert.Throws<System.InvalidOperationException>(() => enumerator.Current);
            Assert.False(enumerator.MoveNext());
            Assert.Throws<System.InvalidOperationException>(() => enumerator.Current);
            Assert.False(new CompoundEnumerator().MoveNext());
        }
    }
}
