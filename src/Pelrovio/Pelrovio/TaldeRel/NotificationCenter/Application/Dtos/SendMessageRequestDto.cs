/*
 * Holds a message send request and validates it, returning a response that starts as OK and
 * becomes BadRequest, with one message added for each failed check.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using Pelrovio.TaldeRel.NotificationCenter.Enumration.Messages;
using System.Net;

namespace Pelrovio.Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;

public class SendMessageRequestDto
{
    public DateTime? RequestSendTime { get; set; }
    public DateTime? SendTime { get; set; }
    public bool IsSystemMessage { get; set; } = false;
    public string Value { get; set; } = string.Empty;
    public List<string> PhoneNumbers { get; set; } = new List<string>();
    public SendType SendType { get; set; }
    public MessageType MessageType { get; set; }
    /// <summary>
    /// Both checks run independently, so an empty recipient list together with empty text yields
    /// BadRequest and two messages; nothing is thrown, and callers must read the returned status.
    /// </summary>
    public ResponseDto Validate()
    {
        var response = new ResponseDto { HttpStatusCode = HttpStatusCode.OK };
        if (PhoneNumbers.IsNullOrEmpty())
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("دریافت کننده پیام نباید خالی باشد");
        }
        if (string.IsNullOrEmpty(Value))
        {
            response.HttpStatusCode = HttpStatusCode.BadRequest;
            response.Messages.Add("متن پیام نباید خالی باشد");
        }
        return response;
    }

}
