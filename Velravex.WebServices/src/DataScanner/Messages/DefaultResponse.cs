namespace Velravex.WebServices.DataScanner.Messages;

/// <summary>
/// Status-only answer of the data scanner.
/// </summary>
public class DefaultResponse : Response
{
}
