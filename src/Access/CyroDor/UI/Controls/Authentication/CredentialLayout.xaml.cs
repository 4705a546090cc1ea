/*
 * Provides a reusable frame for the authentication screens: a header with optional left and right
 * buttons, a content area and a footer, all exposed as bindable properties. The constructor wires
 * default behaviour. The left button gets BackCommand, the right button gets CloseCommand, and the
 * help and share-support-log commands are set before InitializeComponent loads the XAML.
 * BackCommand and CloseCommand both run ActionBeforeCloseCommand before leaving the screen, which
 * gives a host page a hook that runs first. BackCommand skips that hook and the pop when a
 * CustomBackCommand is supplied. Unless stated otherwise, every bindable property here defaults to
 * two-way binding.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Controls.Authentication;
using com.cyrodor.Access.CyroDor.UI.Pages;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.cyrodor.Access.CyroDor.Utils;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Authentication
{
	public partial class CredentialLayout : ContentView
	{
		public View CredentialView
		{
			get { return (View)GetValue(CredentialViewProperty); }
			set { SetValue(CredentialViewProperty, value); }
		}

		public static readonly BindableProperty CredentialViewProperty =
					BindableProperty.Create("CredentialView", typeof(View), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public View HeaderView
		{
			get { return (View)GetValue(HeaderViewProperty); }
			set { SetValue(HeaderViewProperty, value); }
		}

		/// <summary>
		/// The default is not a fixed value but a creator: each instance gets its own Image whose
		/// source is that instance's NavigationLogo at the moment the default is created. If the
		/// bindable is not a CredentialLayout, the source file name passed on is null.
		/// </summary>
		public static readonly BindableProperty HeaderViewProperty =
					BindableProperty.Create("HeaderView", typeof(View), typeof(CredentialLayout), null, BindingMode.TwoWay, null, null, null, null,
											bindable => new Image()
											{
												Source = ImageSource.FromFile((bindable as CredentialLayout)?.NavigationLogo)
											});

		public string HeaderLeftImage
		{
			get { return (string)GetValue(HeaderLeftImageProperty); }
			set { SetValue(HeaderLeftImageProperty, value); }
		}

		public static readonly BindableProperty HeaderLeftImageProperty =
					BindableProperty.Create("HeaderLeftImage", typeof(string), typeof(CredentialLayout), "action_back_black.png", BindingMode.TwoWay);

		public string HeaderRightImage
		{
			get { return (string)GetValue(HeaderRightImageProperty); }
			set { SetValue(HeaderRightImageProperty, value); }
		}

		public static readonly BindableProperty HeaderRightImageProperty =
					BindableProperty.Create("HeaderRightImage", typeof(string), typeof(CredentialLayout), "action_close_black.png", BindingMode.TwoWay);

		public bool IsHaveLeft
		{
			get { return (bool)GetValue(IsHaveLeftProperty); }
			set { SetValue(IsHaveLeftProperty, value); }
		}

		public static readonly BindableProperty IsHaveLeftProperty =
					BindableProperty.Create("IsHaveLeft", typeof(bool), typeof(CredentialLayout), false, BindingMode.TwoWay);

		public bool IsHaveRight
		{
			get { return (bool)GetValue(IsHaveRightProperty); }
			set { SetValue(IsHaveRightProperty, value); }
		}

		public static readonly BindableProperty IsHaveRightProperty =
					BindableProperty.Create("IsHaveRight", typeof(bool), typeof(CredentialLayout), false, BindingMode.TwoWay);

		public bool IsEnableRight
		{
			get { return (bool)GetValue(IsEnableRightProperty); }
			set { SetValue(IsEnableRightProperty, value); }
		}

		public static readonly BindableProperty IsEnableRightProperty =
					BindableProperty.Create("IsEnableRight", typeof(bool), typeof(CredentialLayout), false, BindingMode.TwoWay);

		public ICommand LeftBtnCommand
		{
			get { return (ICommand)GetValue(LeftBtnCommandProperty); }
			set
			{
				SetValue(LeftBtnCommandProperty, value);
				OnPropertyChanged("LeftBtnCommand");
			}
		}

		public static readonly BindableProperty LeftBtnCommandProperty =
					BindableProperty.Create("LeftBtnCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public ICommand RightBtnCommand
		{
			get { return (ICommand)GetValue(RightBtnCommandProperty); }
			set { SetValue(RightBtnCommandProperty, value); }
		}

		public static readonly BindableProperty RightBtnCommandProperty =
					BindableProperty.Create("RightBtnCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public ICommand ActionBeforeCloseCommand
		{
			get { return (ICommand)GetValue(ActionBeforeCloseCommandProperty); }
			set { SetValue(ActionBeforeCloseCommandProperty, value); }
		}

		public static readonly BindableProperty ActionBeforeCloseCommandProperty =
					BindableProperty.Create("ActionBeforeCloseCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public ICommand CustomBackCommand
		{
			get { return (ICommand)GetValue(CustomBackCommandProperty); }
			set { SetValue(CustomBackCommandProperty, value); }
		}

		public static readonly BindableProperty CustomBackCommandProperty =
					BindableProperty.Create("CustomBackCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public bool IsShowFooter
		{
			get { return (bool)GetValue(IsShowFooterProperty); }
			set { SetValue(IsShowFooterProperty, value); }
		}

		public static readonly BindableProperty IsShowFooterProperty =
					BindableProperty.Create("IsShowFooter", typeof(bool), typeof(CredentialLayout), true, BindingMode.TwoWay);

		/// <summary>
		/// The header height adjustment lives only in this CLR setter. A binding that calls
		/// SetValue on IsShowHeaderProperty directly changes visibility without moving HeaderHeight
		/// between 100 and 30.
		/// </summary>
		public bool IsShowHeader
		{
			get { return (bool)GetValue(IsShowHeaderProperty); }
			set
			{
				SetValue(IsShowHeaderProperty, value);
				if (value)
					HeaderHeight = 100;
				else
					HeaderHeight = 30;
			}
		}

		public static readonly BindableProperty IsShowHeaderProperty =
					BindableProperty.Create("IsShowHeader", typeof(bool), typeof(CredentialLayout), true, BindingMode.TwoWay);

		public double HeaderHeight
		{
			get { return (double)GetValue(HeaderHeightProperty); }
			set { SetValue(HeaderHeightProperty, value); }
		}

		/// <summary>
		/// Starts at 100.0, which matches IsShowHeader defaulting to true.
		/// </summary>
		public static readonly BindableProperty HeaderHeightProperty =
					BindableProperty.Create("HeaderHeight", typeof(double), typeof(CredentialLayout), 100.0, BindingMode.TwoWay);

		/// <summary>
		/// A new Command is returned on every read, so the constructor stores the instance it gets
		/// in LeftBtnCommand.
		/// </summary>
		public ICommand BackCommand
		{
			get
			{
				return new Command(async () =>
				{
					// A custom back command replaces the whole default path, so neither
					// ActionBeforeCloseCommand nor the modal pop runs. The layout itself is passed
					// as the parameter.
					if (CustomBackCommand != null)
					{
						CustomBackCommand?.Execute(this);
					}
					else
					{
						ActionBeforeCloseCommand?.Execute(this);
						// Pops the modal only after the before-close hook has been invoked. The
						// hook's Execute is not awaited, so any asynchronous work it starts may
						// still be running.
						await Navigation.PopModalAsync();
					}
				});
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				return new Command(async () =>
				{
					// Runs outside the safe wrapper, so an exception thrown by the hook is not
					// caught here.
					ActionBeforeCloseCommand?.Execute(this);

					await ValsatoUtils.ExecuteSafelyAsync(async () =>
					{
						// SingleOrDefault returns null when no MainPage is on the modal stack and
						// throws when there are two or more. That call is inside the
						// ExecuteSafelyAsync delegate.
						var page = Navigation.ModalStack.SingleOrDefault(s => (s is MainPage));
						if (page != null)
						{
							// When a MainPage is modal, that page is removed from the navigation
							// stack. Otherwise the current page is dismissed with the slide-down
							// helper.
							await Navigation.RemovePageAsync(page);
						}
						else
						{
							await Navigation.SlideDownAsync();
						}
					});
				});
			}
		}

		public ICommand OpenHelpCommand
		{
			get { return (ICommand)GetValue(OpenHelpCommandProperty); }
			set { SetValue(OpenHelpCommandProperty, value); }
		}

		public static readonly BindableProperty OpenHelpCommandProperty =
			BindableProperty.Create("OpenHelpCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		public ICommand ShareSupportFileCommand
		{
			get { return (ICommand)GetValue(ShareSupportFileCommandProperty); }
			set { SetValue(ShareSupportFileCommandProperty, value); }
		}

		public static readonly BindableProperty ShareSupportFileCommandProperty =
			BindableProperty.Create("ShareSupportFileCommand", typeof(ICommand), typeof(CredentialLayout), null, BindingMode.TwoWay);

		private string _navigationLogo;
		/// <summary>
		/// A plain field-backed property rather than a bindable one. It raises its own change
		/// notification so that XAML bound to it refreshes.
		/// </summary>
		public string NavigationLogo
		{
			get
			{
				return _navigationLogo;
			}
			set
			{
				_navigationLogo = value;
				OnPropertyChanged("NavigationLogo");
			}
		}

		public CredentialLayout()
		{
			// Written to the field directly, so no change notification is raised during
			// construction.
			_navigationLogo = "launcher_logo_blue";
			LeftBtnCommand = BackCommand;
			RightBtnCommand = CloseCommand;
			OpenHelpCommand = new Command(() =>
			{
				ValsatoUtils.ExecuteSafely(() =>
				{
					// Opens an external help page with the running app version appended as a query
					// parameter. Failures to build or open the URI go through ExecuteSafely.
					Device.OpenUri(new Uri($"https://www.vendor-help.example/help-centre?version={Cyteno.Core.Services.Device.Info.AppVersion}"));
				});
			});

			ShareSupportFileCommand = new Command(async () =>
			{
				var result = await Loading.ConfirmAsync(TranslatorUtils.Resources.TranslationData.SHARE_SUPPORT_LOG_FILE_CONFIRMATION,
				null, TranslatorUtils.Resources.TranslationData.ACCEPT, TranslatorUtils.Resources.TranslationData.LATER, true, false, false, true, "share_support_file_no_bg.png");
				// The support log is shared only when the user picks the accept option. Choosing
				// later does nothing.
				if (result)
				{
					LogUtils.ShareSupportLog(false);
				}
			});
			InitializeComponent();
		}
	}
}
