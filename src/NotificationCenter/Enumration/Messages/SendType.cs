/*
 * Delivery channels; SMS is 1, so zero matches no channel.
 */
namespace Pelrovio.TaldeRel.NotificationCenter.Enumration.Messages;

public enum SendType
{
    SMS=1
}
