namespace Velravex.WebServices.DataScanner.Messages.Confirmations;

/// <summary>
/// Answer to a request for a confirmation e-mail.
/// </summary>
public class ConfirmationEmailResult : Response
{
}
