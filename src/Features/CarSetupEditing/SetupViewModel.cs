/*
 * View model for one car setup: wings, brake balance, six gear ratios and a tyre compound, with
 * defaults filled in at construction. Each gear ratio setter reruns ValidateGearRatios when its
 * value changes. That method recomputes six flags marking gears that break strictly ascending
 * order, and IsValid is false while any flag is set. Four boolean flags mirror the tyre compound
 * for radio buttons. The setters on both sides keep them in step, so after the compound changes,
 * the flag matching it is true and the others are false.
 */
using System.ComponentModel;
using ArgData.Entities;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSetupEditing
{
    public class SetupViewModel : BaseViewModel, IDataErrorInfo
    {
        /// <summary>
        /// The group string is only stored and exposed for binding as the name of the tyre radio
        /// button group.
        /// </summary>
        public SetupViewModel(string group)
        {
            this.TyreCompoundRadioButtonGroup = group;
            // Setting this through the property rather than the field updates the compound flags
            // whenever C differs from the field's default.
            this.TyreCompound = SetupTyreCompound.C;
        }

        /// <summary>
        /// This parameterless form, which the clipboard copy uses, falls back to the group name
        /// DesignTime.
        /// </summary>
        public SetupViewModel() : this("DesignTime")
        {
        }

        private byte _frontWing = 40;
        public byte FrontWing
        {
            get => this._frontWing;
            set => this.SetProperty(ref _frontWing, value, () => this.FrontWing);
        }

        private byte _rearWing = 40;
        public byte RearWing
        {
            get => this._rearWing;
            set => this.SetProperty(ref _rearWing, value, () => this.RearWing);
        }

        /// <summary>
        /// Unlike the other numeric settings this is signed, so it can go below zero; it starts at
        /// 0.
        /// </summary>
        private sbyte _brakeBalance;
        public sbyte BrakeBalance
        {
            get => this._brakeBalance;
            set => this.SetProperty(ref _brakeBalance, value, () => this.BrakeBalance);
        }

        /// <summary>
        /// The default ratios 24, 32, 39, 46, 53 and 61 rise strictly, so a new setup starts valid
        /// without a validation run.
        /// </summary>
        private byte _gearRatio1 = 24;
        public byte GearRatio1
        {
            get => this._gearRatio1;
            set
            {
                // Validation runs only when SetProperty reports a change. It checks all six gears,
                // because one new value can break the order on either side of that gear.
                if (this.SetProperty(ref _gearRatio1, value, () => this.GearRatio1))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        private byte _gearRatio2 = 32;
        public byte GearRatio2
        {
            get => this._gearRatio2;
            set
            {
                if (this.SetProperty(ref _gearRatio2, value, () => this.GearRatio2))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        private byte _gearRatio3 = 39;
        public byte GearRatio3
        {
            get => this._gearRatio3;
            set
            {
                if (this.SetProperty(ref _gearRatio3, value, () => this.GearRatio3))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        private byte _gearRatio4 = 46;
        public byte GearRatio4
        {
            get => this._gearRatio4;
            set
            {
                if (this.SetProperty(ref _gearRatio4, value, () => this.GearRatio4))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        private byte _gearRatio5 = 53;
        public byte GearRatio5
        {
            get => this._gearRatio5;
            set
            {
                if (this.SetProperty(ref _gearRatio5, value, () => this.GearRatio5))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        private byte _gearRatio6 = 61;
        public byte GearRatio6
        {
            get => this._gearRatio6;
            set
            {
                if (this.SetProperty(ref _gearRatio6, value, () => this.GearRatio6))
                {
                    this.ValidateGearRatios();
                }
            }
        }

        /// <summary>
        /// This reads only the flags, so it reflects the last validation; flags set directly from
        /// outside also make it false until the next gear change.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.IncorrectGearRatio1 || this.IncorrectGearRatio2 || this.IncorrectGearRatio3
                    || this.IncorrectGearRatio4 || this.IncorrectGearRatio5 || this.IncorrectGearRatio6)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Clears every flag, then tests each adjacent pair; a pair that is equal or descending
        /// marks both gears. Example from the defaults with gear 3 set to 30: 32 &gt;= 30 flags
        /// gear 2 in the first block, and 30 &lt;= 32 flags gear 3 in the second, while gears 1, 4,
        /// 5 and 6 stay clear.
        /// </summary>
        private void ValidateGearRatios()
        {
            this.IncorrectGearRatio1 = false;
            this.IncorrectGearRatio2 = false;
            this.IncorrectGearRatio3 = false;
            this.IncorrectGearRatio4 = false;
            this.IncorrectGearRatio5 = false;
            this.IncorrectGearRatio6 = false;

            // This block marks the lower gear of each bad pair, so gear 6 is never flagged here.
            if (this.GearRatio1 >= this.GearRatio2)
            {
                this.IncorrectGearRatio1 = true;
            }

            if (this.GearRatio2 >= this.GearRatio3)
            {
                this.IncorrectGearRatio2 = true;
            }

            if (this.GearRatio3 >= this.GearRatio4)
            {
                this.IncorrectGearRatio3 = true;
            }

            if (this.GearRatio4 >= this.GearRatio5)
            {
                this.IncorrectGearRatio4 = true;
            }

            if (this.GearRatio5 >= this.GearRatio6)
            {
                this.IncorrectGearRatio5 = true;
            }

            // These mirrored checks mark the higher gear of each pair, so gear 1 is never flagged
            // here.
            if (this.GearRatio2 <= this.GearRatio1)
            {
                this.IncorrectGearRatio2 = true;
            }

            if (this.GearRatio3 <= this.GearRatio2)
            {
                this.IncorrectGearRatio3 = true;
            }

            if (this.GearRatio4 <= this.GearRatio3)
            {
                this.IncorrectGearRatio4 = true;
            }

            if (this.GearRatio5 <= this.GearRatio4)
            {
                this.IncorrectGearRatio5 = true;
            }

            if (this.GearRatio6 <= this.GearRatio5)
            {
                this.IncorrectGearRatio6 = true;
            }
        }

        /// <summary>
        /// The setters are public, but ValidateGearRatios recomputes every flag on the next gear
        /// change.
        /// </summary>
        private bool _incorrectGearRatio1;
        public bool IncorrectGearRatio1
        {
            get => this._incorrectGearRatio1;
            set => this.SetProperty(ref _incorrectGearRatio1, value, () => this.IncorrectGearRatio1);
        }

        private bool _incorrectGearRatio2;
        public bool IncorrectGearRatio2
        {
            get => this._incorrectGearRatio2;
            set => this.SetProperty(ref _incorrectGearRatio2, value, () => this.IncorrectGearRatio2);
        }

        private bool _incorrectGearRatio3;
        public bool IncorrectGearRatio3
        {
            get => this._incorrectGearRatio3;
            set => this.SetProperty(ref _incorrectGearRatio3, value, () => this.IncorrectGearRatio3);
        }

        private bool _incorrectGearRatio4;
        public bool IncorrectGearRatio4
        {
            get => this._incorrectGearRatio4;
            set => this.SetProperty(ref _incorrectGearRatio4, value, () => this.IncorrectGearRatio4);
        }

        private bool _incorrectGearRatio5;
        public bool IncorrectGearRatio5
        {
            get => this._incorrectGearRatio5;
            set => this.SetProperty(ref _incorrectGearRatio5, value, () => this.IncorrectGearRatio5);
        }

        private bool _incorrectGearRatio6;
        public bool IncorrectGearRatio6
        {
            get => this._incorrectGearRatio6;
            set => this.SetProperty(ref _incorrectGearRatio6, value, () => this.IncorrectGearRatio6);
        }

        private string _tyreCompoundRadioButtonGroup;
        public string TyreCompoundRadioButtonGroup
        {
            get => this._tyreCompoundRadioButtonGroup;
            set => this.SetProperty(ref _tyreCompoundRadioButtonGroup, value, () => this.TyreCompoundRadioButtonGroup);
        }

        private SetupTyreCompound _tyreCompound;
        public SetupTyreCompound TyreCompound
        {
            get => this._tyreCompound;
            set
            {
                // The flags are recalculated only when the compound actually changes.
                if (this.SetProperty(ref _tyreCompound, value, () => this.TyreCompound))
                {
                    this.UpdateTyreCompoundFlags();
                }
            }
        }

        private void UpdateTyreCompoundFlags()
        {
            // Each flag is compared with the field directly. When a flag turns true, its setter
            // writes the same compound back to TyreCompound, which already holds it.
            this.IsTyreCompoundA = this._tyreCompound == SetupTyreCompound.A;
            this.IsTyreCompoundB = this._tyreCompound == SetupTyreCompound.B;
            this.IsTyreCompoundC = this._tyreCompound == SetupTyreCompound.C;
            this.IsTyreCompoundD = this._tyreCompound == SetupTyreCompound.D;
        }

        private bool _isTyreCompoundA;
        public bool IsTyreCompoundA
        {
            get => this._isTyreCompoundA;
            set
            {
                // Checking a radio button sets its flag true, which changes TyreCompound and,
                // through UpdateTyreCompoundFlags, clears the other three flags; for example,
                // choosing A while C is set leaves only IsTyreCompoundA true.
                if (this.SetProperty(ref _isTyreCompoundA, value, () => this.IsTyreCompoundA))
                {
                    // Setting a flag false leaves TyreCompound unchanged; only a flag that becomes
                    // true drives the compound.
                    if (value)
                    {
                        this.TyreCompound = SetupTyreCompound.A;
                    }
                }
            }
        }

        private bool _isTyreCompoundB;
        public bool IsTyreCompoundB
        {
            get => this._isTyreCompoundB;
            set
            {
                if (this.SetProperty(ref _isTyreCompoundB, value, () => this.IsTyreCompoundB))
                {
                    if (value)
                    {
                        this.TyreCompound = SetupTyreCompound.B;
                    }
                }
            }
        }

        private bool _isTyreCompoundC;
        public bool IsTyreCompoundC
        {
            get => this._isTyreCompoundC;
            set
            {
                if (this.SetProperty(ref _isTyreCompoundC, value, () => this.IsTyreCompoundC))
                {
                    if (value)
                    {
                        this.TyreCompound = SetupTyreCompound.C;
                    }
                }
            }
        }

        private bool _isTyreCompoundD;
        public bool IsTyreCompoundD
        {
            get => this._isTyreCompoundD;
            set
            {
                if (this.SetProperty(ref _isTyreCompoundD, value, () => this.IsTyreCompoundD))
                {
                    if (value)
                    {
                        this.TyreCompound = SetupTyreCompound.D;
                    }
                }
            }
        }

        /// <summary>
        /// This always returns an empty string, so no per-column validation error is reported; gear
        /// problems show through the IncorrectGearRatio flags and IsValid instead.
        /// </summary>
        public string this[string columnName] => string.Empty;
        public string Error { get; }
    }
}
