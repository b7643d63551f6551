/*
 * Holds the points for places 1 to 26 as bindable byte properties and shows a message whenever any
 * place from 7th on scores. Places 1 to 6 start at 10, 6, 4, 3, 2 and 1, and the rest start at 0.
 * Every setter for places 7 to 26 reruns NeedsDecompressedExe and updates
 * ShowDecompressedExeMessage. The preset methods first clear all places with SetAllZero and then
 * write their own values, so no points from an earlier preset survive; SetAll writes every place
 * itself.
 */
using System;
using System.Windows;
using ArgEditor.Infrastructure;

namespace ArgEditor.Features.CarSet.PointsSystem
{
    public class PointsSystemViewModel : BaseViewModel
    {
        /// <summary>
        /// This call is needed because the message field defaults to Visibility.Visible, the enum's
        /// zero value; with places 7 to 26 at 0 it becomes Hidden, and without the call the message
        /// would show on a new, empty table.
        /// </summary>
        public PointsSystemViewModel()
        {
            UpdateShowDecompressedExeMessage();
        }

        /// <summary>
        /// The starting values 10, 6, 4, 3, 2 and 1 match SetFrom1991To2002, so a new instance
        /// already holds that preset.
        /// </summary>
        private byte _pointsFor1st = 10;
        /// <summary>
        /// The setters for places 1 to 6 skip the message refresh because NeedsDecompressedExe
        /// never reads those places.
        /// </summary>
        public byte PointsFor1st
        {
            get
            {
                return _pointsFor1st;
            }
            set
            {
                // Values are bytes, so each place holds 0 to 255 points; the equality check stops
                // repeat notifications when the same value is assigned again.
                if (value.Equals(_pointsFor1st)) { return; }
                _pointsFor1st = value;
                OnPropertyChanged("PointsFor1st");
            }
        }

        private byte _pointsFor2nd = 6;
        public byte PointsFor2nd
        {
            get
            {
                return _pointsFor2nd;
            }
            set
            {
                if (value.Equals(_pointsFor2nd)) { return; }
                _pointsFor2nd = value;
                OnPropertyChanged("PointsFor2nd");
            }
        }

        private byte _pointsFor3rd = 4;
        public byte PointsFor3rd
        {
            get
            {
                return _pointsFor3rd;
            }
            set
            {
                if (value.Equals(_pointsFor3rd)) { return; }
                _pointsFor3rd = value;
                OnPropertyChanged("PointsFor3rd");
            }
        }

        private byte _pointsFor4th = 3;
        public byte PointsFor4th
        {
            get
            {
                return _pointsFor4th;
            }
            set
            {
                if (value.Equals(_pointsFor4th)) { return; }
                _pointsFor4th = value;
                OnPropertyChanged("PointsFor4th");
            }
        }

        private byte _pointsFor5th = 2;
        public byte PointsFor5th
        {
            get
            {
                return _pointsFor5th;
            }
            set
            {
                if (value.Equals(_pointsFor5th)) { return; }
                _pointsFor5th = value;
                OnPropertyChanged("PointsFor5th");
            }
        }

        private byte _pointsFor6th = 1;
        public byte PointsFor6th
        {
            get
            {
                return _pointsFor6th;
            }
            set
            {
                if (value.Equals(_pointsFor6th)) { return; }
                _pointsFor6th = value;
                OnPropertyChanged("PointsFor6th");
            }
        }



        /// <summary>
        /// Places 7 to 26 have no initializer and start at 0, which keeps NeedsDecompressedExe
        /// false for a new instance.
        /// </summary>
        private byte _pointsFor7th;
        public byte PointsFor7th
        {
            get
            {
                return _pointsFor7th;
            }
            set
            {
                if (value.Equals(_pointsFor7th)) { return; }
                _pointsFor7th = value;
                OnPropertyChanged("PointsFor7th");

                // The refresh runs after the field is stored, so the check sees the new value.
                // Setting 7th from 0 to 2 shows the message, and setting it back to 0 hides it if
                // places 8 to 26 are all 0.
                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor8th;
        public byte PointsFor8th
        {
            get
            {
                return _pointsFor8th;
            }
            set
            {
                if (value.Equals(_pointsFor8th)) { return; }
                _pointsFor8th = value;
                OnPropertyChanged("PointsFor8th");

                // This is the same refresh as in every setter from 7th to 26th; the message
                // depends on all twenty places together, not on this one alone.
                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor9th;
        public byte PointsFor9th
        {
            get
            {
                return _pointsFor9th;
            }
            set
            {
                if (value.Equals(_pointsFor9th)) { return; }
                _pointsFor9th = value;
                OnPropertyChanged("PointsFor9th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor10th;
        public byte PointsFor10th
        {
            get
            {
                return _pointsFor10th;
            }
            set
            {
                if (value.Equals(_pointsFor10th)) { return; }
                _pointsFor10th = value;
                OnPropertyChanged("PointsFor10th");

                // Any single place is enough: if only 10th holds 1 point, NeedsDecompressedExe is
                // true and the message stays visible.
                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor11th;
        public byte PointsFor11th
        {
            get
            {
                return _pointsFor11th;
            }
            set
            {
                if (value.Equals(_pointsFor11th)) { return; }
                _pointsFor11th = value;
                OnPropertyChanged("PointsFor11th");

                // From 11th on, no preset except SetAll gives points, so these places become
                // nonzero only after SetAll or a manual edit.
                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor12th;
        public byte PointsFor12th
        {
            get
            {
                return _pointsFor12th;
            }
            set
            {
                if (value.Equals(_pointsFor12th)) { return; }
                _pointsFor12th = value;
                OnPropertyChanged("PointsFor12th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor13th;
        public byte PointsFor13th
        {
            get
            {
                return _pointsFor13th;
            }
            set
            {
                if (value.Equals(_pointsFor13th)) { return; }
                _pointsFor13th = value;
                OnPropertyChanged("PointsFor13th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor14th;
        public byte PointsFor14th
        {
            get
            {
                return _pointsFor14th;
            }
            set
            {
                if (value.Equals(_pointsFor14th)) { return; }
                _pointsFor14th = value;
                OnPropertyChanged("PointsFor14th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor15th;
        public byte PointsFor15th
        {
            get
            {
                return _pointsFor15th;
            }
            set
            {
                if (value.Equals(_pointsFor15th)) { return; }
                _pointsFor15th = value;
                OnPropertyChanged("PointsFor15th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor16th;
        public byte PointsFor16th
        {
            get
            {
                return _pointsFor16th;
            }
            set
            {
                if (value.Equals(_pointsFor16th)) { return; }
                _pointsFor16th = value;
                OnPropertyChanged("PointsFor16th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor17th;
        public byte PointsFor17th
        {
            get
            {
                return _pointsFor17th;
            }
            set
            {
                if (value.Equals(_pointsFor17th)) { return; }
                _pointsFor17th = value;
                OnPropertyChanged("PointsFor17th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor18th;
        public byte PointsFor18th
        {
            get
            {
                return _pointsFor18th;
            }
            set
            {
                if (value.Equals(_pointsFor18th)) { return; }
                _pointsFor18th = value;
                OnPropertyChanged("PointsFor18th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor19th;
        public byte PointsFor19th
        {
            get
            {
                return _pointsFor19th;
            }
            set
            {
                if (value.Equals(_pointsFor19th)) { return; }
                _pointsFor19th = value;
                OnPropertyChanged("PointsFor19th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor20th;
        public byte PointsFor20th
        {
            get
            {
                return _pointsFor20th;
            }
            set
            {
                if (value.Equals(_pointsFor20th)) { return; }
                _pointsFor20th = value;
                OnPropertyChanged("PointsFor20th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor21st;
        public byte PointsFor21st
        {
            get
            {
                return _pointsFor21st;
            }
            set
            {
                if (value.Equals(_pointsFor21st)) { return; }
                _pointsFor21st = value;
                OnPropertyChanged("PointsFor21st");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor22nd;
        public byte PointsFor22nd
        {
            get
            {
                return _pointsFor22nd;
            }
            set
            {
                if (value.Equals(_pointsFor22nd)) { return; }
                _pointsFor22nd = value;
                OnPropertyChanged("PointsFor22nd");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor23rd;
        public byte PointsFor23rd
        {
            get
            {
                return _pointsFor23rd;
            }
            set
            {
                if (value.Equals(_pointsFor23rd)) { return; }
                _pointsFor23rd = value;
                OnPropertyChanged("PointsFor23rd");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor24th;
        public byte PointsFor24th
        {
            get
            {
                return _pointsFor24th;
            }
            set
            {
                if (value.Equals(_pointsFor24th)) { return; }
                _pointsFor24th = value;
                OnPropertyChanged("PointsFor24th");

                UpdateShowDecompressedExeMessage();
            }
        }

        private byte _pointsFor25th;
        public byte PointsFor25th
        {
            get
            {
                return _pointsFor25th;
            }
            set
            {
                if (value.Equals(_pointsFor25th)) { return; }
                _pointsFor25th = value;
                OnPropertyChanged("PointsFor25th");

                UpdateShowDecompressedExeMessage();
            }
        }

        /// <summary>
        /// 26th is the last place stored; SetAll gives it 1 point, the lowest in its descending
        /// run.
        /// </summary>
        private byte _pointsFor26th;
        public byte PointsFor26th
        {
            get
            {
                return _pointsFor26th;
            }
            set
            {
                if (value.Equals(_pointsFor26th)) { return; }
                _pointsFor26th = value;
                OnPropertyChanged("PointsFor26th");

                // After SetAll, SetAllZero clears the places in order, so the message stays
                // visible until this final place reaches 0.
                UpdateShowDecompressedExeMessage();
            }
        }

        private void UpdateShowDecompressedExeMessage()
        {
            // Maps the boolean to Visible or Hidden; Hidden keeps the message's layout space, so
            // the tab does not shift when the message appears.
            bool needsDecompressedExe = NeedsDecompressedExe();
            ShowDecompressedExeMessage = needsDecompressedExe
                ? Visibility.Visible : Visibility.Hidden;
        }

        public bool NeedsDecompressedExe()
        {
            // Public, so other code can ask the same question the message answers. It reads the
            // properties, and any nonzero place from 7th to 26th makes it true: after
            // SetFrom2003To2009, with 7th at 2, it is true, and after SetFrom1991To2002 it is
            // false.
            return PointsFor7th > 0
                || PointsFor8th > 0
                || PointsFor9th > 0
                || PointsFor10th > 0
                || PointsFor11th > 0
                || PointsFor12th > 0
                || PointsFor13th > 0
                || PointsFor14th > 0
                || PointsFor15th > 0
                || PointsFor16th > 0
                || PointsFor17th > 0
                || PointsFor18th > 0
                || PointsFor19th > 0
                || PointsFor20th > 0
                || PointsFor21st > 0
                || PointsFor22nd > 0
                || PointsFor23rd > 0
                || PointsFor24th > 0
                || PointsFor25th > 0
                || PointsFor26th > 0;
        }

        private Visibility _showDecompressedExeMessage;
        public Visibility ShowDecompressedExeMessage
        {
            get
            {
                return _showDecompressedExeMessage;
            }
            set
            {
                // Repeated refreshes with an unchanged result raise no notification.
                if (value.Equals(_showDecompressedExeMessage)) { return; }
                _showDecompressedExeMessage = value;
                OnPropertyChanged("ShowDecompressedExeMessage");
            }
        }

        public void SetF1From2010()
        {
            // Clearing first removes places 11 to 26 left by SetAll; the message may hide while
            // clearing, and setting 7th below shows it again.
            SetAllZero();
            // Ten scoring places, 25 down to 1, giving 101 points per race across the top ten.
            PointsFor1st = 25;
            PointsFor2nd = 18;
            PointsFor3rd = 15;
            PointsFor4th = 12;
            PointsFor5th = 10;
            PointsFor6th = 8;
            PointsFor7th = 6;
            PointsFor8th = 4;
            PointsFor9th = 2;
            // 10th is the last place this preset scores; SetAllZero has already left 11th to 26th
            // at 0.
            PointsFor10th = 1;
        }

        public void SetFrom2003To2009()
        {
            SetAllZero();
            PointsFor1st = 10;
            PointsFor2nd = 8;
            PointsFor3rd = 6;
            PointsFor4th = 5;
            PointsFor5th = 4;
            PointsFor6th = 3;
            // Eight scoring places; 7th and 8th make NeedsDecompressedExe true, so the message
            // shows after this preset.
            PointsFor7th = 2;
            PointsFor8th = 1;
        }

        public void SetFrom1991To2002()
        {
            // Same values as the field defaults, so this preset returns the table to its starting
            // state; places 7 to 26 end at 0 and the message hides.
            SetAllZero();
            PointsFor1st = 10;
            PointsFor2nd = 6;
            PointsFor3rd = 4;
            PointsFor4th = 3;
            PointsFor5th = 2;
            // With 6th the last scoring place, NeedsDecompressedExe is false afterwards.
            PointsFor6th = 1;
        }

        public void SetFrom1961To1990()
        {
            SetAllZero();
            // Differs from SetFrom1991To2002 only in first place, 9 points instead of 10.
            PointsFor1st = 9;
            PointsFor2nd = 6;
            PointsFor3rd = 4;
            PointsFor4th = 3;
            PointsFor5th = 2;
            PointsFor6th = 1;
        }
        
        public void SetAll()
        {
            // No SetAllZero call is needed because all 26 places are written, from 26 points for
            // 1st down to 1 for 26th, each place one less than the place above.
            PointsFor1st = 26;
            PointsFor2nd = 25;
            PointsFor3rd = 24;
            PointsFor4th = 23;
            PointsFor5th = 22;
            PointsFor6th = 21;
            PointsFor7th = 20;
            PointsFor8th = 19;
            PointsFor9th = 18;
            PointsFor10th = 17;
            PointsFor11th = 16;
            PointsFor12th = 15;
            PointsFor13th = 14;
            PointsFor14th = 13;
            PointsFor15th = 12;
            PointsFor16th = 11;
            PointsFor17th = 10;
            PointsFor18th = 9;
            PointsFor19th = 8;
            PointsFor20th = 7;
            PointsFor21st = 6;
            PointsFor22nd = 5;
            PointsFor23rd = 4;
            PointsFor24th = 3;
            PointsFor25th = 2;
            PointsFor26th = 1;
        }

        private void SetAllZero()
        {
            // Goes from 1st to 26th through the properties, so each change raises its notification
            // and, from 7th on, refreshes the message.
            PointsFor1st = 0;
            PointsFor2nd = 0;
            PointsFor3rd = 0;
            PointsFor4th = 0;
            PointsFor5th = 0;
            PointsFor6th = 0;
            PointsFor7th = 0;
            PointsFor8th = 0;
            PointsFor9th = 0;
            PointsFor10th = 0;
            PointsFor11th = 0;
            PointsFor12th = 0;
            PointsFor13th = 0;
            PointsFor14th = 0;
            PointsFor15th = 0;
            PointsFor16th = 0;
            PointsFor17th = 0;
            PointsFor18th = 0;
            PointsFor19th = 0;
            PointsFor20th = 0;
            PointsFor21st = 0;
            PointsFor22nd = 0;
            PointsFor23rd = 0;
            PointsFor24th = 0;
            PointsFor25th = 0;
            PointsFor26th = 0;
        }
    }
}
