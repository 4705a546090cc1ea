/*
 * Shows a modal page whose bound action name, message and error text sit beside a progress view
 * that spins in a chain of 800 ms turns while loading; the chain stops when IsLoading clears or
 * the page disappears, and OnAppearing restarts it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ActivationWaitingPage : ContentPage
	{
		private string _actionName;
		public string ActionName
		{
			get { return _actionName; }
			set
			{
				_actionName = value;
				OnPropertyChanged();
			}
		}
		private string _message;
		public string Message
		{
			get { return _message; }
			set
			{
				_message = value;
				OnPropertyChanged();
			}
		}
		private string _errorMessage;
		public string ErrorMessage
		{
			get { return _errorMessage; }
			set
			{
				_errorMessage = value;
				OnPropertyChanged();
			}
		}

		private bool _isActive = true;
		/// <summary>
		/// Keeps OnAppearing from starting a second, overlapping rotation chain.
		/// </summary>
		private bool _isRotating;

		private bool _isLoading = true;
		public bool IsLoading
		{
			get { return _isLoading; }
			set
			{
				_isLoading = value;
				OnPropertyChanged();
			}
		}

		public ActivationWaitingPage(string actionName, string message)
		{
			InitializeComponent();
			BindingContext = this;

			ActionName = actionName;
			Message = message;

			RotateLoop();
		}

		private void RotateLoop()
		{
			_isRotating = true;
			ProgressView.RotateTo(360.0, 800, Easing.Linear)
				.ContinueWith(p => Device.BeginInvokeOnMainThread(() =>
			{
				// Checked after each turn, so clearing IsLoading stops the spin within one 800 ms
				// turn.
				if (!IsLoading || !_isActive)
				{
					_isRotating = false;
					return;
				}

				// Resetting to zero makes the next RotateTo(360) a full turn again.
				ProgressView.Rotation = 0.0;
				RotateLoop();
			}));
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			_isActive = true;
			if (!_isRotating && IsLoading)
			{
				ProgressView.Rotation = 0.0;
				RotateLoop();
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			_isActive = false;
			// The cancelled turn's continuation still runs, sees _isActive false and clears
			// _isRotating.
			ProgressView.CancelAnimations();
		}

		private void OnContactSupportClicked(object sender, EventArgs e)
		{
		}

		private void OnCloseActionClick(object sender, EventArgs e)
		{
			Navigation.PopModalAsync();
		}
	}
}
