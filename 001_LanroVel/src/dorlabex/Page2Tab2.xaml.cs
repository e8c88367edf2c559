/*
 * Lists every stored time in date order with TiempoCell rows, and opens EditTime for the one the
 * user taps.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dorlabex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page2Tab2 : ContentPage
    {
        public Page2Tab2()
        {
            InitializeComponent();

            TiemposListView.ItemTemplate = new DataTemplate(typeof(TiempoCell));       
            TiemposListView.RowHeight = 60;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            using(DataAccess data = new DataAccess())
            {
                // Reloading on each appearance makes a time deleted in EditTime drop out of the
                // list once the user comes back.
                TiemposListView.ItemsSource = data.GetTiempos();
            }

            // Removing before adding keeps exactly one subscription, however often the page
            // appears.
            TiemposListView.ItemSelected -= TiemposListView_ItemSelected;
            TiemposListView.ItemSelected += TiemposListView_ItemSelected;
        }

        async void TiemposListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared.
            if (e.SelectedItem == null)
                return;

            await Navigation.PushAsync(new EditTime((Tiempo)e.SelectedItem));
        }

    }
}
