namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// One option of a single-option selector: the name shown and the option it stands for.
	/// </summary>
	public class SingleOptionItem
	{
		public SingleOptionItem()
		{
		}

		public SingleOptionItem(string name, object option = null)
		{
			Name = name;
			Option = option;
		}

		public string Name { get; set; } = string.Empty;

		public object Option { get; set; }

		/// <summary>
		/// The options the item was chosen from, and the index of the one chosen.
		/// </summary>
		public IList<string> List { get; set; }

		public int IndexSelected { get; set; }

		private bool isSelected;

		/// <summary>
		/// Selecting an option raises ItemSelected.
		/// </summary>
		public bool IsSelected
		{
			get => isSelected;
			set
			{
				isSelected = value;
				if (value)
					ItemSelected?.Invoke(this);
			}
		}

		public static event Action<SingleOptionItem> ItemSelected;

		public string Details { get; set; } = string.Empty;

		public bool HasDetails() => !string.IsNullOrEmpty(Details);

		/// <summary>
		/// The option's name, as it is offered.
		/// </summary>
		public override string ToString() => Name;
	}
}
