/*
 * A carousel page whose outcome is awaited through Result: each BaseCarouselPage<T> child gets its
 * Done callback pointed here as it is added. The first of a child's Done, SetResult or
 * CompleteByDefault to run sets the value, and TaskPage ignores any later result.
 */
using System.Threading.Tasks;
using com.cyrodor.Access.UI.Pages.Tutorial;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI.Pages
{
    public class CarouselPageAsync<T> : CarouselPage, ResultPage
    {
        protected TaskPage<T> iTask;
        public T DefaultValue { get; private set; }
        public Task<T> Result => iTask.Result;

        public CarouselPageAsync(T defaultValue = default(T))
        {
            DefaultValue = defaultValue;
            iTask = new TaskPage<T>();
        }

        public void CompleteByDefault()
        {
            SetResult(DefaultValue);
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            var page = child as BaseCarouselPage<T>;
            if (page != null)
            {
                page.Done = onChildDone;
            }
        }

        private void onChildDone(T obj)
        {
            SetResult(obj);
        }

        public void SetCanceled()
        {
            // Throws if a result was already set, since TaskPage does not guard cancellation the
            // way it guards SetResult.
            iTask.SetCanceled();
        }

        public void SetResult(T value)
        {
            iTask.SetResult(value);
        }
    }
}
