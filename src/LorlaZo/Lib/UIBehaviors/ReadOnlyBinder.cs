/*
 * Copies a bound Source value into Target whenever Source changes, letting a binding on Target
 * carry that value onward.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace LorlaZo.Lib.UIBehaviors {
	/*
	 * Uses an intermediary DependencyProperty to bind the desired values
	 */
	public class ReadOnlyBinder : Behavior<Window> {
		public object Source {
			get {
				return GetValue(SourceProperty);
			}
			set {
				SetValue(SourceProperty, value);
			}
		}

		public object Target {
			get {
				return GetValue(TargetProperty);
			}
			set {
				SetValue(TargetProperty, value);
			}
		}

		public static readonly DependencyProperty SourceProperty =
			DependencyProperty.Register(
			"Source",
			typeof(object),
			typeof(ReadOnlyBinder),
			new PropertyMetadata(null, (s, e) => ((ReadOnlyBinder)s).SourcePropertyChanged()));

		public static readonly DependencyProperty TargetProperty =
			DependencyProperty.Register(
			"Target",
			typeof(object),
			typeof(ReadOnlyBinder),
			new PropertyMetadata(null)
		);

		/// <summary>
		/// Runs only from SourceProperty's change callback; setting Target never writes back to
		/// Source, and an initial null Source triggers no copy.
		/// </summary>
		private void SourcePropertyChanged() {
			Target = Source;
		}

	}
}
