/*
 * Runs a modal flow that returns a User: the user guide is shown first when Configuration requests
 * it, then the page from aL is pushed and its Result awaited. Further helpers delete cached users,
 * clear the database and reset session state.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.UI.Pages;
using System.Threading;
using System.Threading.Tasks;

namespace A
{
    public partial class dc : Draritia.Core.Application
    {

		#region COMMON METHODS (INTERNAL)
		internal async Task<User> B()
        {
            // The flag is cleared only after the guide's Result completes, so an interrupted guide
            // shows again next time.
            if (Configuration.Get().ShouldShowTutorial)
            { 
				var tutorialPage = new UserGuidePage();

                await H.a(async () => await A(new CustomNavigationPage(tutorialPage), false, false), null);

                await tutorialPage.Result;

                Configuration.Get().ShouldShowTutorial = false;
            }

            var last = aL();

            await H.a(async () => await A(last, false, false), null);

            // Waits until the page's Result yields a User; the modal is popped only afterward.
            var user = await last.Result;

            await H.a(async () => await c().Navigation.PopModalAsync(false), null);

			return user;
		}

		async Task DeleteAllCachedFile(long accountId)
        {
			var isDeleted = await X.GetInstance().DeleteAllUsers(accountId);

			// When deletion reports false, A and u are skipped.
			if (isDeleted)
			{
				var user = await A(default(CancellationToken), null);

				u();

			}
		}

		static async Task ClearDatabaseAsync(bool withCallback)
		{
			if (withCallback)
			{
				await X.GetInstance().ClearDB(() => Task.FromResult(true));
			}
			else
			{
				await X.GetInstance().ClearDB(null);
			}
		}

		async Task ResetSessionAsync()
		{
			await D(false);

			Configuration.Get().Clear(false, false);

			// Both flags are reset after Configuration is cleared and before A runs.
			bms = false;
			bod = false;

			await A(true, false, false);
		}

		#endregion
	}
}
