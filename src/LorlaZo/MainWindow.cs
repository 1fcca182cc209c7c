/*
 * WPF window that hosts the view model's WinForms Chromium browser and feeds its own IsActive
 * state into the view model.
 */
using LorlaZo.Lib.UIBehaviors;
using LorlaZo.ViewModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using System.Windows.Interactivity;

namespace LorlaZo
{
    internal class MainWindow : Window
    {
        public MainWindow(BrowserViewModel viewModel)
        {
            Title = "LorlaZo";
            Width = 1200;
            Height = 800;
            Content = new WindowsFormsHost { Child = viewModel.Browser };

            // Only the active view's JsBridge acts.
            var binder = new ReadOnlyBinder();
            // The window's IsActive has no public setter, so it is read into the binder's Source.
            BindingOperations.SetBinding(binder, ReadOnlyBinder.SourceProperty, new Binding(nameof(IsActive)) { Source = this });
            // OneWayToSource writes into the view model's IsActive and never reads it back.
            BindingOperations.SetBinding(binder, ReadOnlyBinder.TargetProperty, new Binding(nameof(IsActive)) { Source = viewModel, Mode = BindingMode.OneWayToSource });
            Interaction.GetBehaviors(this).Add(binder);
        }
    }
}
