/*
 * Kinds of message sent; OTP is 1, leaving zero unnamed.
 */
namespace Pelrovio.TaldeRel.NotificationCenter.Enumration.Messages;

public enum MessageType
{
    OTP=1
}
