// Stand-in for the C++ standard library's vector, tree, list and hash table functions that
// Module1 calls. A vector holds first, last and end pointers; a tree or list a head node
// pointer and a size; a hash table a float, a list at 8 and a bucket vector at 24, in 64 bytes.

internal unsafe partial class Module1
{
	internal static void Tidy(std.DongleVector* d)
	{
		VectorFree((sbyte**)(d), 48ul);
	}

	internal static void CopyConstruct(std.DongleVector* d, std.DongleVector* _Right)
	{
		var _Bytes = (ulong)(((sbyte**)(_Right))[1] - ((sbyte**)(_Right))[0]);
		sbyte* _First = null;

		if (_Bytes != 0ul)
		{
			_First = (sbyte*)(Allocate(_Bytes / 48ul, 48ul, true));
			memmove(_First, ((sbyte**)(_Right))[0], _Bytes);
		}

		((sbyte**)(d))[0] = _First;
		((sbyte**)(d))[1] = _First + _Bytes;
		((sbyte**)(d))[2] = _First + _Bytes;
	}

	internal static void MoveConstruct(std.DongleVector* d, std.DongleVector* _Right)
	{
		for (var _Idx = 0; _Idx < 3; ++_Idx)
		{
			((sbyte**)(d))[_Idx] = ((sbyte**)(_Right))[_Idx];
			((sbyte**)(_Right))[_Idx] = null;
		}
	}

	internal static void CopyAssign(std.DongleVector* d, std.DongleVector* _Right)
	{
		if (d == _Right)
		{
			return;
		}

		var _Bytes = (ulong)(((sbyte**)(_Right))[1] - ((sbyte**)(_Right))[0]);

		if (_Bytes <= (ulong)(((sbyte**)(d))[2] - ((sbyte**)(d))[0]))
		{
			memmove(((sbyte**)(d))[0], ((sbyte**)(_Right))[0], _Bytes);
			((sbyte**)(d))[1] = ((sbyte**)(d))[0] + _Bytes;
		}
		else
		{
			Tidy(d);
			CopyConstruct(d, _Right);
		}
	}

	internal static void Tidy(std.NarrowStringVector* d)
	{
		for (var _Str = ((sbyte**)(d))[0]; _Str < ((sbyte**)(d))[1]; _Str += 32)
		{
			StringTidy(_Str, true, 0ul, 1ul);
		}

		VectorFree((sbyte**)(d), 32ul);
	}

	internal static void Tidy(std.NativeRecordFive* d)
	{
		VectorFree((sbyte**)(d), 8ul);
	}

	internal static void Tidy(std.NativeRecordSix* d)
	{
		VectorFree((sbyte**)(d), 8ul);
	}

	private static void VectorFree(sbyte** d, ulong _Sz)
	{
		Deallocate(d[0], (ulong)(d[2] - d[0]) / _Sz, _Sz);
		d[0] = d[1] = d[2] = null;
	}

	// Tree nodes: left at 0, parent at 8, right at 16, color at 24, is-nil at 25, value from 32.
	internal static std.StringMapNode* NewHeadNode(std.StringMap* d)
	{
		var _Node = (sbyte*)(Allocate(1ul, 96ul, true));

		((sbyte**)(_Node))[0] = ((sbyte**)(_Node))[1] = ((sbyte**)(_Node))[2] = _Node;
		_Node[24] = 1;
		_Node[25] = 1;

		return (std.StringMapNode*)(_Node);
	}

	internal static void Increment(std.hc* d)
	{
		var _Node = *((sbyte**)(d));

		if (((sbyte**)(_Node))[2][25] == 0)
		{
			for (_Node = ((sbyte**)(_Node))[2]; ((sbyte**)(_Node))[0][25] == 0; _Node = ((sbyte**)(_Node))[0])
			{
			}
		}
		else
		{
			var _Parent = ((sbyte**)(_Node))[1];

			for (; _Parent[25] == 0 && _Node == ((sbyte**)(_Parent))[2]; _Parent = ((sbyte**)(_Parent))[1])
			{
				_Node = _Parent;
			}

			_Node = _Parent;
		}

		*((sbyte**)(d)) = _Node;
	}

	internal static void Destroy(std.NativeRecordOne* d)
	{
		TreeFree((sbyte**)(d));
	}

	internal static void Destroy(std.NativeRecordTwo* d)
	{
		TreeFree((sbyte**)(d));
	}

	internal static void Destroy(std.NativeRecordThree* d)
	{
		TreeFree((sbyte**)(d));
	}

	internal static void Destroy(std.NativeRecordFour* d)
	{
		TreeFree((sbyte**)(d));
	}

	internal static void Destroy(std.NativeRecordSeven* d)
	{
		TreeFree((sbyte**)(d));
	}

	private static void TreeFree(sbyte** d)
	{
		TreeFreeNodes(((sbyte**)(d[0]))[1]);
		Deallocate(d[0], 1ul, 96ul);
		d[0] = d[1] = null;
	}

	/// <summary>
	/// Nodes are freed without destroying the values stored from byte 32. The C++ library's tree
	/// destroys each node's value before freeing the node.
	/// </summary>
	private static void TreeFreeNodes(sbyte* _Node)
	{
		while (_Node[25] == 0)
		{
			var _Left = ((sbyte**)(_Node))[0];

			TreeFreeNodes(((sbyte**)(_Node))[2]);
			Deallocate(_Node, 1ul, 96ul);
			_Node = _Left;
		}
	}

	// List nodes: next at 0, prev at 8, in a ring through the head.
	internal static void Destroy(std.hv* d)
	{
		ListFree((sbyte**)(d), 56ul);
	}

	internal static void Destroy(std.hx* d)
	{
		ListFree((sbyte**)(d), 40ul);
	}

	internal static void Destroy(std.hz* d)
	{
		ListFree((sbyte**)(d), 24ul);
	}

	internal static void Destroy(std.ib* d)
	{
		ListFree((sbyte**)(d), 32ul);
	}

	internal static void Destroy(std.ie* d)
	{
		ListFree((sbyte**)(d), 32ul);
	}

	internal static void Destroy(std.ih* d)
	{
		ListFree((sbyte**)(d), 40ul);
	}

	internal static void Destroy(std.ij* d)
	{
		ListFree((sbyte**)(d), 32ul);
	}

	private static void ListFree(sbyte** d, ulong _Sz)
	{
		// Nodes are freed without destroying their values. The C++ library's list destroys each
		// value before freeing its node.
		for (var _Node = *((sbyte**)(d[0])); _Node != d[0];)
		{
			var _Next = *((sbyte**)(_Node));

			Deallocate(_Node, 1ul, _Sz);
			_Node = _Next;
		}

		Deallocate(d[0], 1ul, _Sz);
		d[0] = d[1] = null;
	}

	internal static void Destroy(std.et* d)
	{
		HashFree((sbyte*)(d), 56ul);
	}

	internal static void Destroy(std.es* d)
	{
		HashFree((sbyte*)(d), 40ul);
	}

	internal static void Destroy(std.er* d)
	{
		HashFree((sbyte*)(d), 24ul);
	}

	internal static void Destroy(std.eq* d)
	{
		HashFree((sbyte*)(d), 32ul);
	}

	internal static void Destroy(std.ep* d)
	{
		HashFree((sbyte*)(d), 32ul);
	}

	internal static void Destroy(std.eo* d)
	{
		HashFree((sbyte*)(d), 40ul);
	}

	internal static void Destroy(std.ev* d)
	{
		HashFree((sbyte*)(d), 32ul);
	}

	private static void HashFree(sbyte* d, ulong _Sz)
	{
		ListFree((sbyte**)(d + 8), _Sz);
		VectorFree((sbyte**)(d + 24), 8ul);
		new System.Span<byte>(d, 64).Clear();
	}
}
