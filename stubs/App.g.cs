// Written by hand in the shape that the Windows Phone SDK's markup compiler gives for App.xaml,
// which is not on this machine.
using System;
using System.Windows;

namespace DFRouter
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/DFRouter;component/App.xaml", System.UriKind.Relative));
        }
    }
}
