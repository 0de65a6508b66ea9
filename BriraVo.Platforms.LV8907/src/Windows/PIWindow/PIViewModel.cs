/*
 * Holds the proportional and integral halves of a PI setting, each as four linked views of one
 * provider row: index, preset, X code and G code. Each setter gets a row from IPIItemsProvider and
 * hands it to PrepareProportional or PrepareIntegral. That method overwrites all four backing
 * fields and notifies bindings, so a channel's four values always describe the same row.
 * UpdateAction sends the four codes to the platform as PX, PG, IX and IG registers.
 * Register-change events come back in through the X and G setters.
 */
namespace BriraVo.Platforms.LV8907.Windows.PIWindow
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Commands;
    using Common.Infrastructure;
    using Data;
    using Data.Registers;
    using Events;
    using Prism.Commands;
    using Prism.Events;
    using Tabs;

    public class PIViewModel : TabViewModelBase
    {
        private readonly ICurrentPlatform _currentPlatform;
        private readonly IPIItemsProvider _itemsProvider;
        private byte _proportionalIndex;
        private byte _integralIndex;
        private double _proportionalPreset;
        private double _integralPreset;
        private byte _proportionalX;
        private byte _proportionalG;
        private byte _integralX;
        private byte _integralG;

        /// <summary>
        /// Bounds checked by the index setters; MaxX and MaxG equal the largest X and G codes in
        /// the provider table.
        /// </summary>
        public int IndexMax => 56;
        public int IndexMin => 1;
        public int MaxG => 7;
        public int MaxX => 6;

        public byte ProportionalIndex
        {
            get
            {
                return this._proportionalIndex;
            }

            set
            {
                // An out-of-range index is dropped without notification, so stepping below 1 or
                // above 56 leaves the row unchanged instead of throwing from the lookup.
                if (value < IndexMin)
                {
                    return;
                }

                if (value > IndexMax)
                {
                    return;
                }

                this._proportionalIndex = value;
                var item = this._itemsProvider.GetItemFromIndex(this._proportionalIndex);
                this.PrepareProportional(item);
            }
        }

        public byte IntegralIndex
        {
            get
            {
                return this._integralIndex;
            }

            set
            {
                if (value < IndexMin)
                {
                    return;
                }

                if (value > IndexMax)
                {
                    return;
                }

                this._integralIndex = value;
                var item = this._itemsProvider.GetItemFromIndex(this._integralIndex);
                this.PrepareIntegral(item);
            }
        }

        public double ProportionalPreset
        {
            get
            {
                return this._proportionalPreset;
            }

            set
            {
                // An exact ±0.001 change is treated as a one-step nudge to the neighbouring table
                // row rather than a new value. This lets rows that share a preset each be reached;
                // for example, 1 + 0.001 from row 12 goes to row 13, still preset 1 but X 1, G 4.
                if (value == this._proportionalPreset + 0.001)
                {
                    this.ProportionalIndex++;
                    return;
                }

                if (value == this._proportionalPreset - 0.001)
                {
                    this.ProportionalIndex--;
                    return;
                }

                // Returns early on an unchanged value, so rebinding the same preset does not round
                // it again and jump from row 13 back to row 12.
                if (value == this._proportionalPreset)
                {
                    return;
                }

                // Any other value is rounded to the nearest encodable row, and PrepareProportional
                // replaces the typed value with that row's preset; 9 becomes 10 (row 40) and 100
                // becomes 64.
                var item = this._itemsProvider.GetItemFromPreset(value);
                this.PrepareProportional(item);
            }
        }

        public double IntegralPreset
        {
            get
            {
                return this._integralPreset;
            }

            set
            {
                // Same step, no-change and rounding rules as ProportionalPreset, applied to the
                // integral channel.
                if (value == this._integralPreset + 0.001)
                {
                    this.IntegralIndex++;
                    return;
                }

                if (value == this._integralPreset - 0.001)
                {
                    this.IntegralIndex--;
                    return;
                }

                if (value == this._integralPreset)
                {
                    return;
                }

                var item = this._itemsProvider.GetItemFromPreset(value);
                this.PrepareIntegral(item);
            }
        }

        public byte ProportionalX
        {
            get
            {
                return this._proportionalX;
            }

            set
            {
                // Changes one code and keeps the channel's other code, then looks up that pair;
                // there is no range guard, so X above 6 or G above 7 makes the lookup throw.
                this._proportionalX = value;
                var item = this._itemsProvider.GetItem(this._proportionalX, this._proportionalG);
                this.PrepareProportional(item);
            }
        }

        public byte ProportionalG
        {
            get
            {
                return this._proportionalG;
            }

            set
            {
                this._proportionalG = value;
                var item = this._itemsProvider.GetItem(this._proportionalX, this._proportionalG);
                this.PrepareProportional(item);
            }
        }

        public byte IntegralX
        {
            get
            {
                return this._integralX;
            }

            set
            {
                // Integral codes pair only with each other, never with the proportional ones.
                this._integralX = value;
                var item = this._itemsProvider.GetItem(this._integralX, this._integralG);
                this.PrepareIntegral(item);
            }
        }

        public byte IntegralG
        {
            get
            {
                return this._integralG;
            }

            set
            {
                this._integralG = value;
                var item = this._itemsProvider.GetItem(this._integralX, this._integralG);
                this.PrepareIntegral(item);
            }
        }

        public PIViewModel(PIView view, IEventAggregator eventAggregator, ICurrentPlatform currentPlatform, IPIItemsProvider itemsProvider)
            : base(view, eventAggregator)
        {
            this._currentPlatform = currentPlatform;
            this._itemsProvider = itemsProvider;
            // Both channels start at row 1 (preset 0.125, X 0, G 7) before Init runs.
            this.PrepareIntegral(itemsProvider.GetItemFromIndex(1));
            this.PrepareProportional(itemsProvider.GetItemFromIndex(1));
            this.Init();
        }

        /// <summary>
        /// Writes the backing fields directly instead of through the setters, which avoids another
        /// lookup and recursion. It then notifies all four properties so bound controls show one
        /// row.
        /// </summary>
        private void PrepareProportional(PIItem item)
        {
            this._proportionalG = item.CodeG;
            this._proportionalX = item.CodeX;
            this._proportionalPreset = item.Preset;
            this._proportionalIndex = item.Index;
            this.OnPropertyChanged(() => this.ProportionalG);
            this.OnPropertyChanged(() => this.ProportionalX);
            this.OnPropertyChanged(() => this.ProportionalPreset);
            this.OnPropertyChanged(() => this.ProportionalIndex);
        }

        private void PrepareIntegral(PIItem item)
        {
            this._integralG = item.CodeG;
            this._integralX = item.CodeX;
            this._integralPreset = item.Preset;
            this._integralIndex = item.Index;
            this.OnPropertyChanged(() => this.IntegralG);
            this.OnPropertyChanged(() => this.IntegralX);
            this.OnPropertyChanged(() => this.IntegralPreset);
            this.OnPropertyChanged(() => this.IntegralIndex);
        }

        /// <summary>
        /// Pairs each code with its register type, proportional X and G first, then integral X and
        /// G.
        /// </summary>
        private IEnumerable<TypedRegister> CreateRegistersCollection()
        {
            return new List<TypedRegister>
            {
                new TypedRegister { Type = typeof(PX), Value = this.ProportionalX },
                new TypedRegister { Type = typeof(PG), Value = this.ProportionalG },
                new TypedRegister { Type = typeof(IX), Value = this.IntegralX },
                new TypedRegister { Type = typeof(IG), Value = this.IntegralG },
            };
        }

        protected override void UpdateValues()
        {
            // Only asks the platform to publish the current PI register values; no field changes
            // here.
            this._currentPlatform.Send(new PublishPIRegistersValuesCommand());
        }

        protected override void UpdateAction()
        {
            base.UpdateAction();
            // Runs the base action first, then sends all four current codes together in one
            // command.
            this._currentPlatform.Send(new SetPIValuesCommand(this.CreateRegistersCollection().ToList()));
        }

        public override string Header => "PI";

        protected override void SubscribeEvents()
        {
            // Each register type has its own event and the same generic handler closed over that
            // type.
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<PX>>().Subscribe(this.RegisterValueChanged<PX>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<PG>>().Subscribe(this.RegisterValueChanged<PG>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<IX>>().Subscribe(this.RegisterValueChanged<IX>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<IG>>().Subscribe(this.RegisterValueChanged<IG>);
        }

        protected override void UnsubscribeEvents()
        {
            // Passes the same method groups as SubscribeEvents, so each unsubscribe matches the
            // handler that was added.
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<PX>>().Unsubscribe(this.RegisterValueChanged<PX>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<PG>>().Unsubscribe(this.RegisterValueChanged<PG>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<IX>>().Unsubscribe(this.RegisterValueChanged<IX>);
            this.EventAggregator.GetEvent<RegisterValueChangedEvent<IG>>().Unsubscribe(this.RegisterValueChanged<IG>);
        }

        private void RegisterValueChanged<T>(byte value)
        {
            // Dispatches on the simple type name; a name matching none of the four is ignored.
            var name = typeof(T).Name;

            if (name == typeof(PX).Name)
            {
                // Goes through the public setter, so the incoming code is looked up with the
                // channel's other code as currently held. X and G arrive as separate events, so
                // between them the channel shows the row for the new code and the old partner. A
                // value above 6 for X or above 7 for G throws.
                this.ProportionalX = value;
            }
            else if (name == typeof(PG).Name)
            {
                this.ProportionalG = value;
            }
            else if (name == typeof(IX).Name)
            {
                this.IntegralX = value;
            }
            else if (name == typeof(IG).Name)
            {
                this.IntegralG = value;
            }
        }
    }
}
