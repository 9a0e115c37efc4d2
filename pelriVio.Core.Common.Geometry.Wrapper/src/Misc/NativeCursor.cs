using Microsoft.VisualC.StlClr.Generic;

// The STL/CLR vector of ints that NativeCursor and VectorIterator walk.
internal class NativeContainer
{
	internal int ajt;

	internal int[] items;

	internal ref int f(int index)
	{
		return ref items[index];
	}
}

// The STL/CLR iterator NativeEnumerator walks: position in a NativeContainer.
internal struct NativeCursor
{
	internal NativeContainer container;

	internal int position;

	internal bool e(ref NativeCursor other)
	{
		return position == other.position;
	}

	internal void d()
	{
		position++;
	}

	internal ref int b()
	{
		return ref container.f(position);
	}

	internal int c(IRandomAccessIterator<int> other)
	{
		return position - other.bias;
	}
}
