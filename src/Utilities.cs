/*
 * Reshapes the string tables that hold server and plugin rows.
 */
using System;

public class Utilities
{
    /// <summary>
    /// Copies elements in row-major order, so rows stay intact only when cols is unchanged.
    /// </summary>
    public static String[,] ResizeArray(String[,] original, int cols, int rows)
    {
        var newArray = new String[rows, cols];
        Array.Copy(original, newArray, original.Length);

        return newArray;
    }

    /// <summary>
    /// Shifts the rows after at up by one, then drops the last row.
    /// </summary>
    public static String[,] RemoveAt(String[,] original, int at)
    {
        for (var i = at; i < original.GetLength(0) - 1; i++)
        {
            for (var j = 0; j < original.GetLength(1); j++)
            {
                original[i, j] = original[i + 1, j];
            }
       }

        var newArray = new String[original.GetLength(0) - 1, original.GetLength(1)];
        Array.Copy(original, newArray, original.Length - original.GetLength(1));

        return newArray;
    }
}
