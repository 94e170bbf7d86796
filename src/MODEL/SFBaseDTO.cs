/*
 * Base data object for the SF voucher models: it extends VoucherDTO with a row state and ten
 * free-text slots, T01–T10. PlanVoucherModel and SFPayDetailVoucherModel both inherit these slots
 * and add their own fields. The slots do no checking and start as null.
 */
namespace LANDANEX.SF.MODEL
{
    public class SFBaseDTO : LANDANEX.Framework.DTO.VoucherDTO
    {

        private string t01;
        private string t02;
        private string t03;
        private string t04;
        private string t05;
        private string t06;
        private string t07;
        private string t08;
        private string t09;
        private string t10;

        /// <summary>
        /// This auto-property has no initializer, so a new instance starts at DetailRowState's
        /// default value. PlanVoucherModel's constructor replaces it with Unchanged, while
        /// SFPayDetailVoucherModel leaves the default in place.
        /// </summary>
        public LANDANEX.PT.UIControl.DetailRowState DataState { get; set; }

        public string T10
        {
            get { return t10; }
            set { t10 = value; }
        }

        public string T09
        {
            get { return t09; }
            set { t09 = value; }
        }

        public string T08
        {
            get { return t08; }
            set { t08 = value; }
        }

        public string T07
        {
            get { return t07; }
            set { t07 = value; }
        }

        public string T06
        {
            get { return t06; }
            set { t06 = value; }
        }

        public string T05
        {
            get { return t05; }
            set { t05 = value; }
        }

        public string T04
        {
            get { return t04; }
            set { t04 = value; }
        }

        public string T03
        {
            get { return t03; }
            set { t03 = value; }
        }

        public string T02
        {
            get { return t02; }
            set { t02 = value; }
        }

        public string T01
        {
            get { return t01; }
            set { t01 = value; }
        }
    }
}
