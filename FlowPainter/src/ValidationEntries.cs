using System.Collections;

namespace FlowPainter
{
	/// <summary>
	/// The one shared list of validation entries that the tasks add to and the main window shows.
	/// </summary>
	public class ValidationEntries:CollectionBase
	{
		private static ValidationEntries _entries=new ValidationEntries();

		public static ValidationEntries GetValidationEntries()
		{
			return _entries;
		}

		public ValidationEntry this[int index]
		{
			get
			{
				return (ValidationEntry)List[index];
			}
		}

		public void Add(ValidationEntry entry)
		{
			List.Add(entry);
		}
	}
}
