/*
 * Sets up the application with a NavigationPage around Page2, so pages further in can push and pop
 * others on its stack.
 */
using Xamarin.Forms;

namespace dorlabex
{
    public class App : Application
    {
        public App()
        {
            // The root page of your application
            MainPage = new NavigationPage(new Page2 ());
        }

        protected override void OnStart ()
        {
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
