/*
 * Holds one shared static character array, containing only the double quote, for trimming text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasicStuff : MonoBehaviour
{
	public static char[] trim_char_arry = { '"' };

}
