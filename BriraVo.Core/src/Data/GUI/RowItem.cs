/*
 * Bindable model of one register row in a grid, holding its address, name, cells and display
 * flags. Each setter stores the value and then raises a change notification through Prism's
 * BindableBase. Changing Address also moves the row's matching cells to the new address, so cells
 * stay keyed to their row.
 */
using BriraVo.Core.Extensions;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraVo.Core.Data.GUI
{
    [Serializable]
    public class RowItem : BindableBase
    {
        private List<CellItem> _cells;
        private uint _address;
        private string _registerName;
        private bool _isInvalidAddress;
        private bool _isInvalidRegisterName;
        private bool _isSelected;
        private bool _isVisible;
        private bool _isOTPType;
        private bool _isGSDATType;

        
        /// <summary>
        /// Rows start visible, and every other flag starts false.
        /// </summary>
        public RowItem()
        {
            IsVisible = true;
        }

        public List<CellItem> Cells
        {
            get
            {
                return _cells;
            }
            set
            {
                // Assigning a new list does not touch the cells' own RegisterAddress values.
                _cells = value;

                OnPropertyChanged(() => Cells);
            }
        }

        public uint Address
        {
            get
            {
                return _address;
            }
            set
            {
                // Where is lazy and only runs inside the foreach, which finishes before _address
                // is overwritten. The filter therefore matches the old address, and only cells on
                // the old address are moved to the new one. With no cells the step is skipped.
                var items = _cells?.Where(e => e.RegisterAddress == _address);

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.RegisterAddress = value;
                    }
                }

                _address = value;

                OnPropertyChanged(() => Address);
            }
        }

        public string RegisterName
        {
            get
            {
                return _registerName;
            }
            set
            {
                _registerName = value;

                OnPropertyChanged(() => RegisterName);
            }
        }

        public bool IsInvalidAddress
        {
            get
            {
                return _isInvalidAddress;
            }
            set
            {
                _isInvalidAddress = value;

                OnPropertyChanged(() => IsInvalidAddress);
            }
        }

        public bool IsInvalidRegisterName
        {
            get
            {
                return _isInvalidRegisterName;
            }
            set
            {
                _isInvalidRegisterName = value;

                OnPropertyChanged(() => IsInvalidRegisterName);
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;

                OnPropertyChanged(() => IsSelected);
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;

                OnPropertyChanged(() => IsVisible);
            }
        }

        public bool IsOTPType
        {
            get
            {
                return _isOTPType;
            }
            set
            {
                _isOTPType = value;

                OnPropertyChanged(() => IsOTPType);
            }
        }

        public bool IsGSDATType
        {
            get
            {
                return _isGSDATType;
            }
            set
            {
                _isGSDATType = value;

                OnPropertyChanged(() => IsGSDATType);
            }
        }
    }
}
