/*
 * A protobuf-net-serializable 2D grid that stores each row in a wrapper object, since protobuf-net
 * does not serialize nested lists directly. Row and column counts are serialized alongside the
 * rows.
 */
using System.Collections.Generic;
using ProtoBuf;
using Lime;

namespace MM6.Toolbox
{
	[ProtoContract]
	public class SerializableArray2D<T>
	{
		[ProtoMember(1)]
		private List<ListWrapper> list =  new List<ListWrapper>();

		[ProtoMember(2)]
		public int RowCount { get; private set; }
		[ProtoMember(3)]
		public int ColCount { get; private set; }
		
		/// <summary>
		/// Row-major access; an index out of range throws ArgumentOutOfRangeException from List.
		/// </summary>
		public T this[int row, int column]
		{
			get { return list[row].List[column]; }
			set { list[row].List[column] = value; }
		}
		
		/// <summary>
		/// Fills every cell with default(T); for example, (2, 3) makes two rows of three default
		/// values.
		/// </summary>
		public SerializableArray2D(int rows, int columns)
		{
			RowCount = rows;
			ColCount = columns;

			for (int i = 0; i < rows; i++)
			{
				ListWrapper rowList = new ListWrapper();
				for (int j = 0; j < columns; j++)
				{
					rowList.List.Add(default(T));
				}
				list.Add(rowList);
			}
		}

		/// <summary>
		/// The deserializer uses this constructor; the grid stays empty with zero counts until data
		/// is read in.
		/// </summary>
		public SerializableArray2D()
		{

		}

		[ProtoContract]
		private class ListWrapper
		{
			[ProtoMember(1)]
			public List<T> List = new List<T>();
			
		}
	}
}
