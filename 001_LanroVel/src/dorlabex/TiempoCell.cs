/*
 * Builds the ViewCell that Page2Tab2 uses for each time: a bold time with its date at the right
 * end of the top line, and the scramble below. Each label is bound by name to the Tiempo set as
 * BindingContext.
 */
using Xamarin.Forms;

namespace dorlabex
{
    public class TiempoCell : ViewCell
    {
        public TiempoCell()
        {
            Label timesLabel = new Label { FontSize = 20, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Start };
            // The text comes from the property named here and must match Tiempo exactly, or the
            // label stays empty.
            timesLabel.SetBinding(Label.TextProperty, "TimesF");

            Label scrambleLabel = new Label { HorizontalOptions = LayoutOptions.Start };
            scrambleLabel.SetBinding(Label.TextProperty, "Scrambless");

            Label fechaLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // The format string drops the time of day and keeps only year, month and day.
            fechaLabel.SetBinding(Label.TextProperty, "Fecha", stringFormat: "{0:yyyy/MM/dd}");

            // Both rows have to fit within the row height of 60 that Page2Tab2 sets.
            View = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children = 
                {
                    new StackLayout 
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            timesLabel,
                            fechaLabel
                        }
                    },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            scrambleLabel
                        }
                    }
                }
            };

        }
    }
}
