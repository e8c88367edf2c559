/*
 * Shows one stored time with its date and scramble, and deletes it after the user confirms, then
 * returns to the previous page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dorlabex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditTime : ContentPage
    {
        public EditTime(Tiempo tiempo)
        {
            InitializeComponent();

            this.tiempo = tiempo;

            TimesF.Text = tiempo.TimesF;
            // Convert.ToString formats the date in the current culture.
            FechaF.Text = Convert.ToString(tiempo.Fecha);
            ScrambleF.Text = tiempo.Scrambless;
        }
        private Tiempo tiempo;

        async void BtnDelete_Clicked(object sender, EventArgs e)
        {
            bool rta = await DisplayAlert("Confirm","Are you sure to delete the time?", "Yes", "No");
            if (!rta)
                return;

            using (DataAccess data = new DataAccess())
            {
                // A fresh connection is opened and closed just for this delete, and the row is
                // matched by the TId held in tiempo.
                data.DeleteTiempo(tiempo);
            }
            await DisplayAlert("Message","The time was deleted","Acept");
            await Navigation.PopAsync();
        }
    }
}
