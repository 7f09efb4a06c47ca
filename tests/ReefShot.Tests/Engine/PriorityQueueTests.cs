/*
 * Checks that the priority queue orders items by their float priority, largest first, and refuses
 * to read from an empty queue.
 */
using System;
using Engine.Generics;
using Xunit;

namespace ReefShot.Tests.Engine
{
    // LevelManager ranks a shot's task results and OnScreenDisplay orders delayed messages with this queue.
    public class PriorityQueueTests
    {
        [Fact]
        public void DequeuesHighestPriorityFirst()
        {
            var queue = new PriorityQueue<string>();
            queue.Enqueue("low", 1f);
            queue.Enqueue("high", 5f);
            queue.Enqueue("middle", 3f);
            queue.Enqueue("higher", 4.5f);

            // Peek and MaxPriority read the top without removing it, so all four items are still
            // there for the dequeues, in the order 5, 4.5, 3, 1.
            Assert.Equal("high", queue.Peek);
            Assert.Equal(5f, queue.MaxPriority);
            Assert.Equal(new[] { "high", "higher", "middle", "low" },
                new[] { queue.Dequeue(), queue.Dequeue(), queue.Dequeue(), queue.Dequeue() });
            Assert.True(queue.IsEmpty);
        }

        [Fact]
        public void EmptyQueueThrows()
        {
            var queue = new PriorityQueue<int>();
            // Both Dequeue and Peek throw InvalidOperationException on an empty queue instead of
            // returning a default.
            Assert.Throws<InvalidOperationException>(() => queue.Dequeue());
            Assert.Throws<InvalidOperationException>(() => queue.Peek);
        }
    }
}
