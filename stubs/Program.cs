// Stand-in for the phone's shell: creates App, opens its first page in App.RootFrame as the shell
// does, shows the page on the console and taps the buttons named on standard input.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DFRouter
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("Phone shell stand-in: DFRouter's first page; type a button's name to tap it.");
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            FrameworkElement page = (FrameworkElement)app.RootFrame.Content;

            if (page.Children.Count == 0)
                Console.WriteLine("The page is empty.");
            Show(page);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string name = line.Trim();
                Button button = page.FindName(name) as Button;
                if (button == null)
                    Console.WriteLine("The page has no button " + name + ".");
                else if (!button.IsEnabled)
                    Console.WriteLine(name + " is disabled.");
                else
                    button.OnClick();
            }
        }

        // One line an element, in XAML order.
        static void Show(UIElement element)
        {
            if (element is TextBlock textBlock)
                Console.WriteLine(textBlock.Text);
            else if (element is Button button)
                Console.WriteLine("[" + button.Name + "] " + button.Content + (button.IsEnabled ? "" : " (disabled)"));
            foreach (UIElement child in element.Children)
                Show(child);
        }
    }
}
