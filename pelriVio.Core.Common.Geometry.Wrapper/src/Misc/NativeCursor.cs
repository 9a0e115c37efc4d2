using Microsoft.VisualC.StlClr.Generic;

// The STL/CLR vector of ints that NativeCursor and VectorIterator walk.
internal class NativeContainer
{
	internal int size;

	internal int[] items;

	internal ref int At(int index)
	{
		return ref items[index];
	}
}

// The STL/CLR iterator NativeEnumerator walks: position in a NativeContainer.
internal struct NativeCursor
{
	internal NativeContainer container;

	internal int position;

	internal bool EqualTo(ref NativeCursor other)
	{
		return position == other.position;
	}

	internal void Increment()
	{
		position++;
	}

	internal ref int Element()
	{
		return ref container.At(position);
	}

	internal int DistanceTo(IRandomAccessIterator<int> other)
	{
		return position - other.bias;
	}
}
