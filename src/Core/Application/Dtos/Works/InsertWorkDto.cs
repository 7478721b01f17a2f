/*
 * Holds the fields of a new work entry and checks, before it is sent, that it carries a file and
 * names a collection.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.TaldeRel.Core.Enumeration.Works;
using Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents;
using System.Net;

namespace Pelrovio.TaldeRel.Core.Application.Dtos.Works
{
    public class InsertWorkDto
    {
        public string Code { get; set; } = string.Empty;
        public WorkShareLevel WorkShareLevel { get; set; }
        public WorkStatus WorkStatus { get; set; }
        public string Subject { get; set; }
        public string PublicFigure { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }


        public DateTime? PictureDate { get; set; }
        public DateTime? SecondPictureDate { get; set; }
        public DateEnum? Date { get; set; }
        public string FileNumber { get; set; }
        public string FrameNumber { get; set; }
        public string Binder { get; set; }

        /// <summary>
        /// Stays Guid.Empty until set, and Validate rejects that value.
        /// </summary>
        public Guid CollectionId { get; set; }
        /// <summary>
        /// Starts as a new instance, so Validate's null branch fires only when a caller assigns
        /// null. An empty FileName fails the same check.
        /// </summary>
        public InsertContentDto InsertContentDto { get; set; } = new InsertContentDto();


        /// <summary>
        /// Runs both checks independently, each one setting BadRequest and appending its own
        /// message. A DTO missing both therefore yields BadRequest with two messages, while a
        /// passing one stays OK with none added. Code, Subject, dates and the other fields are not
        /// checked.
        /// </summary>
        public ResponseDto Validate()
        {
            var result = new ResponseDto()
            {
                HttpStatusCode = HttpStatusCode.OK
            };

            if (this.InsertContentDto == null || string.IsNullOrEmpty(this.InsertContentDto.FileName))
            {
                result.HttpStatusCode = HttpStatusCode.BadRequest;
                result.Messages.Add("اثر نمی\u200Cتواند خالی باشد");
            }
            if (this.CollectionId == Guid.Empty)
            {
                result.HttpStatusCode = HttpStatusCode.BadRequest;
                result.Messages.Add("مجموعه آثار نمی\u200Cتواند خالی باشد");
            }
            return result;
        }


    }
}
