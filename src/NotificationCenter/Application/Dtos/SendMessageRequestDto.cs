/*
 * Holds a message's text, its recipients' phone numbers, its timing and type fields, and a check
 * that the two required parts are present before sending.
 */
using System.Net;
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using Pelrovio.TaldeRel.NotificationCenter.Enumration.Messages;

namespace Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;

public class SendMessageRequestDto
{

    #region Properties

    public string Value { get; set; } = string.Empty;
    public DateTime? RequestSendTime { get; set; }
    public DateTime? SendTime { get; set; }
    public bool IsSystemMessage { get; set; } = false;
    public SendType SendType { get; set; }
    public MessageType MessageType { get; set; }
    public List<string> PhoneNumbers { get; set; } = new();

    #endregion

    #region Methods

    /// <summary>
    /// Runs both checks and does not stop at the first failure, so every problem is reported at
    /// once. With no phone numbers and an empty Value, the result is BadRequest with the recipient
    /// message followed by the message-text message.
    /// </summary>
    public ResponseDto Validate()
    {
        var result = new ResponseDto()
        {
            HttpStatusCode = HttpStatusCode.OK
        };

        if (ArrayHelper.IsNullOrEmpty(PhoneNumbers))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("دریافت کننده پیام نباید خالی باشد");
        }

        if (string.IsNullOrEmpty(Value))
        {
            result.HttpStatusCode = HttpStatusCode.BadRequest;
            result.Messages.Add("متن پیام نباید خالی باشد");
        }

        return result;
    }

    #endregion
}
