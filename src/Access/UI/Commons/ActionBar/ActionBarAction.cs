/*
 * Action-bar behavior that keeps the menu logo hidden and runs any title-view update immediately
 * on the caller.
 */
using System;
using com.cyrodor.Access.UI.Themes;

namespace com.cyrodor.Access.UI.Commons.ActionBar
{
	public class ActionBarAction: IActionBarAction
	{
		public ActionBarAction()
		{
		}

        public bool ShouldShownMenuLogo => false;
        public void UpdateTitleView(Action action)
		{
			action.Invoke();
		}
	}
}
