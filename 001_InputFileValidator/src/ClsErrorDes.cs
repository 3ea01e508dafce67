/*
 * Defines one validation error record: row number, column, offending value, category flag and a
 * readable description.
 */
namespace InputFileValidator
{
    public class ClsErrorDes
    {
        public int RowNo { get; set; }

        public string ErrorColumn { get; set; }

        public string ErrorValue { get; set; }

        public errortype ErrorType { get; set; }

        public string ErrorDesc { get; set; }

        public enum errortype
        {
            F,
            N
        }
    }
}
