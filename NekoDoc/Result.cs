/*
 * Carries an operation's outcome as an OK or ERROR flag with an optional message and extra object;
 * the private constructor leaves GetResult as the only way to get one.
 */
namespace NekoDoc
{
    public class Result
    {
        public static readonly Result RESULT_OK = new Result(RESULT.OK);
        public static readonly Result RESULT_ERROR = new Result(RESULT.ERROR);

        public enum RESULT { OK, ERROR };

        public RESULT Flag { get; set;}
        public string Message { get; set; }
        public object Option { get; set; }
        
        private Result(RESULT flag, string message = "", object option = null)
        {
            this.Flag = flag;
            this.Message = message;
            this.Option = option;
        }

        /// <summary>
        /// Returns one of two shared instances and overwrites its Message and Option, so a Result
        /// kept from an earlier call shows the latest call's text; a flag value outside the enum
        /// gives null.
        /// </summary>
        public static Result GetResult(RESULT result, string message = "", object option = null)
        {
            Result ret;

            switch(result)
            {
                case RESULT.OK:
                    ret = RESULT_OK;
                    break;
                case RESULT.ERROR:
                    ret = RESULT_ERROR;
                    break;
                default:
                    return null;
            }
            
            ret.Message = message;
            ret.Option = option;

            return ret;
        }
    }
}
