/*
 * A popup page whose result is a list of TransformItem. It is set up from the list passed to the
 * constructor, resolves with a default result when a background tap closes it, and builds
 * 40-unit-tall buttons that pass their sender to an action.
 */
using Acr.UserDialogs;
using com.cyrodor.Access;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using FFImageLoading.Transformations;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Pages.Popup
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TransformSensorPopupPage : com.cyrodor.Access.UI.Pages.Popup.ResultPopupPage<IList<TransformItem>>
	{
		public TransformSensorPopupPage(IList<TransformItem> list) : base(default)
		{
			this.Initialize(list, null, null);
		}

		protected override bool OnBackgroundClicked()
		{
			if (this.CloseWhenBackgroundIsClicked)
			{
				// Closing by background tap sets the result to default, which is null for a list.
				this.SetResult(default);
			}
			return base.OnBackgroundClicked();
		}

		View CreateButton(string id, string text, Action<object> action)
		{ 
			// The handler passes only the sender to action, skipping the call when action is null;
			// the event arguments are dropped.
			EventHandler handler = Events.Bound(async (object sender, EventArgs e) => action?.Invoke(sender), null, null, true);
			var view = UtilsHelper.CreatePopupButton(id, text, handler, false) as View;
			view.HeightRequest = 40;
			return view;
		}
	}
}
