using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BriraVo.Common.Events;
using BriraVo.Common.Infrastructure;
using BriraVo.Common.Interfaces;
using BriraVo.Platforms.LV8907.Commands;
using BriraVo.Platforms.LV8907.Events;
using Prism.Events;
using Unity;
using Xunit;

namespace BriraVo.Tests
{
    /// <summary>
    /// Waits for the first payload of an event that matches, subscribed before the action that
    /// should cause it.
    /// </summary>
    internal class Expectation<T>
    {
        private readonly ManualResetEventSlim _met = new ManualResetEventSlim();
        private Action _unsubscribe;
        private T _payload;

        public static Expectation<T> On<TEvent>(IEventAggregator events, Func<T, bool> match) where TEvent : PubSubEvent<T>, new()
        {
            var expectation = new Expectation<T>();
            Action<T> handler = payload =>
            {
                if (!expectation._met.IsSet && match(payload))
                {
                    expectation._payload = payload;
                    expectation._met.Set();
                }
            };
            events.GetEvent<TEvent>().Subscribe(handler);
            expectation._unsubscribe = () => events.GetEvent<TEvent>().Unsubscribe(handler);
            return expectation;
        }

        public T Wait(int timeoutMs = 15000)
        {
            var met = _met.Wait(timeoutMs);
            _unsubscribe();
            Assert.True(met, $"expected {typeof(T).Name} payload did not arrive");
            return _payload;
        }
    }

    /// <summary>
    /// The program built as it starts, with the test profile applied and connected to the board
    /// stand-in on LV8907_PORT.
    /// </summary>
    public sealed class ConnectedProgram : IDisposable
    {
        public ConnectedProgram()
        {
            Container = TestProgram.CreateWithTestProfile();
            Configuration = Container.Resolve<IPlatformConfiguration>();
            Configuration.PortName = TestProgram.BoardPort;
            Events = Container.Resolve<IEventAggregator>();
            Platform = Container.Resolve<ICurrentPlatform>();

            var online = Expect<DeviceOnlineChangedEvent, bool>(isOnline => isOnline);
            Platform.Initialize();
            online.Wait();
            // The handlers work on the registers the program has read, so the tests start once
            // every register of the map has been read.
            var mapped = Configuration.Subplatform.Registers.Select(r => r.Address).Where(a => a < 0x201 || a > 0x203).ToList();
            Wait.Until(() => mapped.Except(CurrentRegisters().Select(r => r.Address)).Count() == 0);
        }

        public IUnityContainer Container { get; }
        public IPlatformConfiguration Configuration { get; }
        public IEventAggregator Events { get; }
        public ICurrentPlatform Platform { get; }

        internal Expectation<T> Expect<TEvent, T>(Func<T, bool> match) where TEvent : PubSubEvent<T>, new()
        {
            return Expectation<T>.On<TEvent>(Events, match);
        }

        public void Send(IPlatformCommand command)
        {
            Platform.Send(command);
        }

        public List<IRegisterItem> CurrentRegisters()
        {
            var registers = Expect<CurrentRegistersEvent, IEnumerable<IRegisterItem>>(_ => true);
            Send(new GetCurrentRegistersCommand());
            return registers.Wait().ToList();
        }

        /// <summary>
        /// Waits until the register, as the program reads it from the board, meets the condition.
        /// </summary>
        public byte WaitRegister(uint address, Func<byte, bool> condition)
        {
            byte data = 0;
            Wait.Until(() =>
            {
                var item = CurrentRegisters().FirstOrDefault(r => r.Address == address);
                data = item?.Data ?? 0;
                return item != null && condition(data);
            });
            return data;
        }

        /// <summary>
        /// Waits until the register field named like the type holds the value on the board.
        /// </summary>
        public void WaitField(Type field, byte value)
        {
            var register = Configuration.Subplatform.Registers.Single(r => r.Ranges.Any(n => n.Name == field.Name));
            var range = register.Ranges.Single(n => n.Name == field.Name);
            var mask = (1 << (range.EndIndex - range.StartIndex + 1)) - 1;
            WaitRegister(register.Address, data => ((data >> range.StartIndex) & mask) == value);
        }

        public uint AddressOf(Type field)
        {
            return Configuration.Subplatform.Registers.Single(r => r.Ranges.Any(n => n.Name == field.Name)).Address;
        }

        public void Dispose()
        {
            var offline = Expect<DeviceOnlineChangedEvent, bool>(isOnline => !isOnline);
            Platform.Uninitialize();
            offline.Wait();
        }
    }
}
