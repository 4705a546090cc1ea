/*
 * Holds extension methods for Xamarin.Forms tables that add, insert or remove cells and sections
 * only when the change applies. Null items are ignored, an item already present is not added
 * again, and an item that is absent is not removed. Toggle ties these to a show flag so that one
 * call shows or hides a cell. AddLongPressedEffect attaches the long-press effect together with
 * its command and parameter.
 */
using System;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Draritia.Core.UI.Utils
{
    public static class TableExtension
    {
        public static void TryAdd(this TableSection ts, Cell cell)
        {
            if (cell != null && !ts.Contains(cell))
            {
                ts.Add(cell);
            }
        }

        public static void TryAdd(this TableRoot root, TableSection section)
        {
            if (section != null && !root.Contains(section))
            {
                root.Add(section);
            }
        }

        public static void TryRemove(this TableSection ts, Cell cell)
        {
            if (cell != null && ts.Contains(cell))
            {
                ts.Remove(cell);
            }
        }

        /// <summary>
        /// Unlike the TableRoot version, this one does not check the index, so Insert gets it as
        /// given.
        /// </summary>
        public static void TryInsert(this TableSection ts, int index, Cell cell)
        {
            if (cell != null && !ts.Contains(cell))
            {
                ts.Insert(index, cell);
            }
        }

        public static void TryRemove(this TableRoot root, TableSection section)
        {
            if (section != null && root.Contains(section))
            {
                root.Remove(section);
            }
        }

        public static void TryInsert(this TableRoot root, int index, TableSection section)
        {
            // A negative index skips the insert and reports nothing.
            if (section != null && !root.Contains(section) && index >= 0)
            {
                root.Insert(index, section);
            }
        }

        /// <summary>
        /// An index of -1 appends the cell, and any other index inserts it at that place. Repeating
        /// a call with the same flag leaves the section unchanged; for example, showing a cell that
        /// is already shown adds nothing.
        /// </summary>
        public static void Toggle(this TableSection ts, Cell cell, bool showCondition, int index = -1)
        {
            if (showCondition)
            {
                if (index == -1)
                {
                    ts.TryAdd(cell);
                }
                else
                {
                    ts.TryInsert(index, cell);
                }
            }
            else
            {
                ts.TryRemove(cell);
            }
        }

        public static void AddLongPressedEffect(this Xamarin.Forms.View bindableObjectView, 
                                                System.Windows.Input.ICommand command = null, 
                                                object commandParameter = null)
        {
            // The command and the parameter are set on the view before the effect is added. If any
            // step throws, the later steps are skipped and the exception is only logged.
            try
            {
                Effects.LongPressedEffect.SetCommand(bindableObjectView, command);
                Effects.LongPressedEffect.SetCommandParameter(bindableObjectView, commandParameter);
                bindableObjectView.Effects.Add(new Effects.LongPressedEffect());
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(AddLongPressedEffect), "exception when add long effect", ex);
            }
        }
    }
}
