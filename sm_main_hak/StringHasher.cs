/// <summary>
/// Computes a 32-bit FNV-1a hash over the string's UTF-16 characters.
/// </summary>
internal sealed class StringHasher
{
	internal static uint ComputeStringHash(string text)
	{
		uint result = 0u;
		// Null hashes to 0; an empty string gives the offset basis.
		if (text != null)
		{
			result = 2166136261u;
			for (int i = 0; i < text.Length; i++)
			{
				result = (uint)((text[i] ^ result) * 16777619);
			}
		}
		return result;
	}
}
