/*
 * Runs the supervisor password steps through the IPassword interface of App.MainFunctionCOM. The
 * three static methods share one cached IPassword reference, and each fills it on first use, so
 * they can be called in any order. Integer flags from the calls become booleans, where only 1
 * means true, and exceptions from the calls are rethrown to the caller.
 */
using ZenveLia;
using EltaLin;

namespace LanvoLor.DataAccess
{
    public class PasswordAccess
    {
        //Get EltaLin.MainFunction Operator
        private static IPassword _PasswordCOM;
        ///// <summary>
        ///// Initialize Password Components
        ///// </summary>
        public static void InitializePasswordComponents()
        {
            LogHelper.WriteWithMethod("Enter");
            // If App.MainFunctionCOM does not implement IPassword, the `as` cast leaves the field
            // null and the call in the try block then throws.
            if (null == _PasswordCOM)
            {
                //Get EltaLin.MainFunction Operator
                _PasswordCOM = App.MainFunctionCOM as IPassword;
            }
            try
            {
                _PasswordCOM.InitializePasswordComponents();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            LogHelper.WriteWithMethod("Return");
        }
        ///// <summary>
        ///// Checking if need supervisor password or not
        ///// </summary>
        /// <returns>True: Need/False: Not Need</returns>
        public static bool IsNeedVerifyPassword()
        {
            LogHelper.WriteWithMethod("Enter");
            if (null == _PasswordCOM)
            {
                //Get EltaLin.MainFunction Operator
                _PasswordCOM = App.MainFunctionCOM as IPassword;
            }
            // The flag starts at 0, so if the call leaves it unchanged the method returns false.
            int iNeedPasswordFlag = 0;
            try
            {
                _PasswordCOM.IsNeedSupervisorPassword(ref iNeedPasswordFlag);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            LogHelper.WriteWithMethod("Return");
            // Only exactly 1 counts as needed. A flag of 2, for example, returns false.
            return 1 == iNeedPasswordFlag;
        }

        /// <summary>
        /// Verify the supervisor password
        /// </summary>
        /// <returns>True:Correct/False:Wrong</returns>
        public static bool ToVerifyPassword(string strPassword)
        {
            LogHelper.WriteWithMethod("Enter");

            // A null or empty password returns false before the COM object is touched, and the
            // "Return" log line is skipped on this path.
            if (string.IsNullOrEmpty(strPassword))
            {
                return false;
            }
            if (null == _PasswordCOM)
            {
                //Get EltaLin.MainFunction Operator
                _PasswordCOM = App.MainFunctionCOM as IPassword;
            }
            int iCorrectFlag = 0;
            try
            {
                // The password is passed by ref, but strPassword is this method's own parameter,
                // so the caller's variable is not reassigned.
                _PasswordCOM.VerifySupervisorPassword(ref strPassword, ref iCorrectFlag);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            LogHelper.WriteWithMethod("Return");
            return 1 == iCorrectFlag;
        }
    }
}
