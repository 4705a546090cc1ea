/*
 * Shows a row of six single-character entries for typing a one-time code, with focus moving
 * forward as each box is filled and back on backspace or deletion. Every box except the first
 * starts disabled, and each filled box enables the next. Pasting a full six-character code into
 * any box spreads it over all of them. After every edit, Completed reports whether all six
 * characters are present and which box changed, counted from 1. The TextColor, Visible, Enable and
 * Numeric setters loop over cellList, so they rely on the constructor having already created all
 * CODE_LENGTH boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Draritia.Core.UI.Layouts;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Controls
{
    public class ActivationEntry : Draritia.Core.UI.Layouts.StackLayout
    {
        public const int CODE_LENGTH = 6;

        private Color iTextColor = Color.Black;
        /// <summary>
        /// Filled in index order by InitActivationEntry, and GetCode joins it in the same order.
        /// Subclasses supply the boxes through GetSampleEntry.
        /// </summary>
        protected IList<EntryLine> cellList = new List<EntryLine>();
        public Action<bool, int> Completed { get; set; }

        /// <summary>
        /// Set by UnFocusFocusFistCell so that a pending FocusFistCell delay does not pull focus
        /// back afterwards.
        /// </summary>
        private bool IgnoreFocusEvent;

		public Color TextColor
        {
            get
            {
                return this.iTextColor;
            }
            set
            {
                this.iTextColor = value;
                for (int i = 0; i < CODE_LENGTH; i++)
                {
                    this.cellList[i].TextColor = value;
                }
            }
        }

        private bool iVisible;
        public bool Visible
        {
            get
            {
                return this.iVisible;
            }
            set
            {
                this.iVisible = value;
                this.IsVisible = value;
                for (int i = 0; i < CODE_LENGTH; i++)
                {
                    this.cellList[i].IsVisible = value;
                }
            }
        }

        private bool iEnable;
        public bool Enable
        {
            get
            {
                return this.iEnable;
            }
            set
            {
                this.iEnable = value;
                this.IsEnabled = value;
                for (int i = 0; i < CODE_LENGTH; i++)
                {
                    this.cellList[i].IsEnabled = value;
                }
            }
        }

        private bool iNumeric;
        public bool Numeric
        {
            get
            {
                return this.iNumeric;
            }
            set
            {
                if (value)
                {
                    for (int i = 0; i < CODE_LENGTH; i++)
                    {
                        this.cellList[i].Keyboard = Keyboard.Numeric;
                    }
                }
                this.iNumeric = value;
            }
        }

        public ActivationEntry() : base()
        {
            this.InitActivationEntry();
        }

        protected virtual void InitActivationEntry()
        {
            this.Spacing = 10;
            this.Orientation = StackOrientation.Horizontal;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            for (int i = 0; i < CODE_LENGTH; i++)
            {
                var entry = this.GetSampleEntry();

                if (i == 0)
                {
                    this.SetEnableCell(entry, true);
                }
                else
                {
                    this.SetEnableCell(entry, false);
                }

                this.cellList.Add(entry);

                this.Children.Add(entry);
            }

            for (int i = 0; i < CODE_LENGTH; i++)
            {
                var cell = this.cellList[i];
                var cellIdx = cellList.IndexOf(cell);
                cell.OnBackspace += (sender, e) => {
                    if (cellIdx > 0)
                    {
                        cellList[cellIdx - 1].Focus();
                    }
                };

                cell.TextChanged += (sender, e) =>
                {
                    // Any edit resets the colour to black, so a different colour set by a caller
                    // lasts only until the next edit.
                    if (this.TextColor != Color.Black)
                    {
                        this.TextColor = Color.Black;
                    }
                    var text = string.Empty;
                    var length = 0;
                    if (!string.IsNullOrEmpty(cell.Text))
                    {
                        // Only one character or a whole code is accepted. Typing a second
                        // character into a box, or pasting 2 to 5 characters, restores the
                        // previous text. A six-character paste passes through to the spreading
                        // branch below.
                        if (cell.Text.Length > 1 && cell.Text.Length != CODE_LENGTH)
                        {
                            cell.Text = e.OldTextValue;
                            text = e.OldTextValue ?? string.Empty;
                        }
                        else
                        {
                            text = cell.Text.Trim();
                        }
                        length = text.Length;
                    }
                    // Example: typing into box 3 (index 2) enables and focuses box 4. The last box
                    // has no successor, so focus stays where it is.
                    if (length == 1)
                    {
                        if (cellIdx < CODE_LENGTH - 1)
                        {
                            this.SetEnableCell(this.cellList[cellIdx + 1], true);
                            this.cellList[cellIdx + 1].Focus();
                        }
                    }
                    else if (length == 0)
                    {
                        // An emptied box sends focus to the one before it, so deleting walks back
                        // toward the first box.
                        if (cellIdx > 0)
                        {
                            this.cellList[cellIdx - 1].Focus();
                        }
                    }
                    else if(length == CODE_LENGTH)
					{
                        // Each assignment changes that box's Text to one character. This raises
                        // the box's own TextChanged, which runs the single-character branch for
                        // it.
                        for (int j = 0; j < CODE_LENGTH; j++)
                        {
                            var item = cellList[j];
                            this.SetEnableCell(item, true);
                            item.Text = text[j].ToString();
                        }
					}

                    // GetCode concatenates all boxes, so valid is true only when all six hold
                    // text.
                    bool valid = this.GetCode().Length == CODE_LENGTH;
                    Completed?.Invoke(valid, cellIdx + 1);
                    if (valid)
                    {
                        cell.Unfocus();
                    }
                };
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName.Equals("Width"))
            {
                this.UpdateCellSize();
            }
        }

        protected virtual void UpdateCellSize()
        {
            var numChild = this.Children.Count;
            // Example: a width of 370 with six boxes and spacing 10 gives (370 - 50) / 6 ≈ 53.3
            // per box, so the row asks for a height of about 64, a 6:5 ratio.
            var cellWidth = (this.Width - (this.Spacing * (numChild - 1))) / numChild;
            this.HeightRequest = cellWidth * 6 / 5;
        }

        protected virtual void SetEnableCell(View cell, bool enable)
        {
            cell.IsEnabled = enable;
            cell.Opacity = enable ? 1 : 0.3;
            // Disabled boxes are dimmed to 30% opacity over a translucent white background.
            cell.BackgroundColor = enable ? Color.Transparent : Color.FromHex("#C8FFFFFF");
        }

        protected virtual EntryLine GetSampleEntry()
        {
            return new EntryLine();
        }

        public string GetCode()
        {
            // Null box texts concatenate as empty strings, so a partly filled code comes back
            // shorter than CODE_LENGTH.
            return cellList.Select(arg => arg.Text).Aggregate((i, j) => i + j);
        }

        public void SetCode(string value)
        {
            // Only the first box is written, and its TextChanged handles the value. A
            // six-character value is spread over all boxes, a 2 to 5 character value is reverted,
            // and one character is treated as a normal keystroke.
            cellList.First().Text = value;
        }

        public async Task FocusFistCell()
        {

            updateFocus(true);
            // Waits for the loading overlay to close and then one more second before focusing. It
            // gives up if UnFocusFocusFistCell ran during that wait.
            await Loading.Hide();
            await Task.Delay(1000);
            if (!IgnoreFocusEvent)
                cellList[0].Focus();
        }

        public void UnFocusFocusFistCell()
        {
            updateFocus(false);
            if (cellList[0].IsFocused)
                cellList[0].Unfocus();
        }

        private void updateFocus(bool focus)
        {
            IgnoreFocusEvent = !focus;
        }

        /// <summary>
        /// True when the code boxes are shown, so the code is asked for here.
        /// </summary>
        public bool SafeIsDefined()
        {
            return Visible;
        }

        /// <summary>
        /// Asks the server to send a one-time code to the phone or e-mail; with showResult a
        /// sent code is told to the user. True when the code was sent.
        /// </summary>
        public async Task<bool> DoRequestOTP(string phone, bool showResult)
        {
            var sent = await global::Platform.ManagerRegistry.Authentication.RequestOTP(phone);
            if (sent && showResult)
            {
                await com.cyrodor.Access.UI.Utils.Toast.Success(com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.SUCCESS, com.cyrodor.Access.TranslatorUtils.Resources.TranslationData.REQUEST_SENT_SUCCESS, null);
            }
            return sent;
        }

        /// <summary>
        /// The code typed in the boxes (GetCode).
        /// </summary>
        public string Code => GetCode();
    }
}
