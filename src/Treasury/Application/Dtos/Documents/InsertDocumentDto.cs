/*
 * Describes a document to be stored: its id, raw bytes, file name, extension, media type and
 * DocumentType. Validate checks the required values and runs every check rather than stopping at
 * the first failure, so one call reports all problems together as messages in a single
 * ResponseDto.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using Pelrovio.TaldeRel.Core.Enumeration.Works;
using System.Net;

namespace Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents
{
    /// <summary>
    /// dto درج سند
    /// </summary>
    public class InsertDocumentDto
    {
        /// <summary>
        /// شناسه
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// اطلاعاتی تکمیل کننده
        /// </summary>
        public string Alt { get; set; }
        /// <summary>
        /// سورس سند
        /// </summary>
        public byte[] Src { get; set; } = Array.Empty<byte>();
        /// <summary>
        /// نام فایل
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// فرمت فایل
        /// </summary>
        public string FileExtension { get; set; } = string.Empty;
        /// <summary>
        /// تایپ مدیا
        /// </summary>
        public string ContentType { get; set; } = string.Empty;
        public int MyProperty { get; set; }
        /// <summary>
        /// نوع سند
        /// </summary>
        public DocumentTypeEnum DocumentType { get; set; }
        /// <summary>
        /// Has no initializer, so it is null unless set; Validate does not look at it, nor at Alt
        /// or DocumentType.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// اعتبار سنجی مودل درج
        /// </summary>
        /// <returns>نتیجه اعتبار سنجی</returns>
        public ResponseDto Validate()
        {
            ResponseDto resultValidate = new ResponseDto();
            // A new instance holds Guid.Empty here, so a caller that never assigns Id fails this
            // check.
            if (Id == Guid.Empty)
            {
                resultValidate.Messages.Add("شناسه عکس اجباری است");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }
            #region check image properties file
            // Src starts as an empty array, so an instance built without bytes fails here just as
            // one given null does.
            if (ArrayHelper.IsNullOrEmpty(Src))
            {
                resultValidate.Messages.Add("فایل نباید خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }
            if (string.IsNullOrEmpty(FileName))
            {
                resultValidate.Messages.Add("نام فایل نباید خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            if (string.IsNullOrEmpty(FileExtension))
            {
                resultValidate.Messages.Add("فرمت فایل نمی‌تواند خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            if (string.IsNullOrEmpty(ContentType))
            {
                resultValidate.Messages.Add("نوع فایل نمی‌تواند خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }
            #endregion

            // Example: Id and Src set, FileName "a", FileExtension and ContentType empty gives two
            // messages and BadRequest; with nothing missing no message is added and HttpStatusCode
            // is left as the new ResponseDto set it.
            return resultValidate;

        }
    }
}
