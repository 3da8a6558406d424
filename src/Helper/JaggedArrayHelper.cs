/*
 * Builds a fully allocated jagged array of any depth, recursing with one length per nesting level.
 */
using System;

namespace CysaRio.ColumnDesign.Helper
{
    public class JaggedArrayHelper
    {
        public static T CreateJaggedArray<T>(params int[] lengths)
        {
            // For CreateJaggedArray<int[][]>(3, 4) this makes an int[][] of 3 entries, each a new
            // int[4]; lengths must supply at least one value per level.
            return (T)InitializeJaggedArray(typeof(T).GetElementType(), 0, lengths);
        }

        static object InitializeJaggedArray(Type type, int index, int[] lengths)
        {
            Array array = Array.CreateInstance(type, lengths[index]);
            Type elementType = type.GetElementType();

            if (elementType != null)
            {
                for (int i = 0; i < lengths[index]; i++)
                {
                    array.SetValue(
                        InitializeJaggedArray(elementType, index + 1, lengths), i);
                }
            }

            return array;
        }
    }
}
