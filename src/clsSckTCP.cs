/*
 * Declares clsSckTCP, a public class with no members.
 */
namespace IxdaFen
{
	public class clsSckTCP
	{
	}
}
