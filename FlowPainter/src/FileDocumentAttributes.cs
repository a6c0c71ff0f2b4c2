/*
 * Typed list of FileDocumentAttribute items over CollectionBase. The indexer casts each stored
 * item back, and Add and Remove pass straight to the inner list.
 */
using System.Collections;

namespace FlowPainter
{
	public class FileDocumentAttributes:CollectionBase
	{

		public FileDocumentAttributes()
		{
		}

		public FileDocumentAttribute this[int index]
		{
			get
			{
				return (FileDocumentAttribute)List[index];
			}
			set
			{
				List[index]=value;
			}
		}

		public void Add(FileDocumentAttribute f)
		{
			List.Add(f);
		}

		public void Remove(FileDocumentAttribute f)
		{
			List.Remove(f);
		}
	}
}
