/*
 * The local Validate rules of file contents, documents and message requests: each rule fails
 * once, and a filled-in DTO passes.
 */
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using Pelrovio.TaldeRel.NotificationCenter.Application.Dtos;
using Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents;

namespace Pelrovio.TaldeRel.Tests;

public class FileAndMessageValidationTests
{
    [Fact]
    public void Contents()
    {
        // All fields are left at defaults; a FileSize of 0 fails its own rule, and a one-byte file
        // with size 1 passes below.
        Check.Invalid(new InsertContentDto().Validate(),
            "فایل نباید خالی باشد", "نام فایل نباید خالی باشد", "فرمت فایل نمی‌تواند خالی باشد",
            "نوع فایل نمی‌تواند خالی باشد", "حجم فایل نمی‌تواند صفر باشد");
        Check.Valid(new InsertContentDto { Src = new byte[] { 1 }, FileName = "a.png", FileExtension = "png", ContentType = "image/png", FileSize = 1 }.Validate());
    }

    [Fact]
    public void Documents()
    {
        // Documents report an empty id first and have no file-size rule, so no size message
        // appears.
        Check.Invalid(new InsertDocumentDto { Src = null! }.Validate(),
            "شناسه عکس اجباری است", "فایل نباید خالی باشد", "نام فایل نباید خالی باشد",
            "فرمت فایل نمی‌تواند خالی باشد", "نوع فایل نمی‌تواند خالی باشد");
        Check.Valid(new InsertDocumentDto { Id = Guid.NewGuid(), Src = new byte[] { 1 }, FileName = "a", FileExtension = "pdf", ContentType = "application/pdf" }.Validate());
    }

    [Fact]
    public void Messages()
    {
        // Recipients and text are both required; a list with one number and a text pass.
        Check.Invalid(new SendMessageRequestDto().Validate(), "دریافت کننده پیام نباید خالی باشد", "متن پیام نباید خالی باشد");
        Check.Valid(new SendMessageRequestDto { Value = "سلام", PhoneNumbers = { "09121234567" } }.Validate());

        // global:: makes the lookup start at the root namespace, so this is the second
        // SendMessageRequestDto type, held to the same two messages.
        var older = new global::Pelrovio.Pelrovio.TaldeRel.NotificationCenter.Application.Dtos.SendMessageRequestDto();
        Check.Invalid(older.Validate(), "دریافت کننده پیام نباید خالی باشد", "متن پیام نباید خالی باشد");
        older.Value = "سلام";
        // PhoneNumbers is already a list on a new DTO, so Add works without creating one.
        older.PhoneNumbers.Add("09121234567");
        Check.Valid(older.Validate());
    }
}
