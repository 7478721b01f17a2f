/*
 * Contract for sending one message from a request, with an optional token, returning a response.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;

namespace Pelrovio.TaldeRel.NotificationCenter.Services.Messages;

public interface IMessageService
{
    Task<ResponseDto> SendMessage(SendMessageRequestDto sendMessageRequestDto,string? token=null);
}
