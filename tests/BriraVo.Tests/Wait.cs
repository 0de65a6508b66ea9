using System;
using System.Threading;
using Xunit;

namespace BriraVo.Tests
{
    /// <summary>
    /// Events reach their subscribers on pool threads, so tests wait for what they expect.
    /// </summary>
    internal static class Wait
    {
        public static void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out waiting for the condition");
                Thread.Sleep(20);
            }
        }
    }
}
