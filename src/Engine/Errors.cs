/*
 * Turns numeric error codes into messages. ParseErrors fills a static code-to-text table from the
 * XML text "f_errno", and GetError looks up a code and fills its placeholders from args.
 * ErrorAlert and ErrorTips log that result for any nonzero code. A code looked up before
 * ParseErrors has run comes back as the unknown-code text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;

namespace Engine
{
    public class Errors
    {
        static Dictionary<uint, string> code_errors = new Dictionary<uint, string>();

        public Errors() { }

        public static void ParseErrors()
        {
            Mono.Xml.SecurityParser _sp = new Mono.Xml.SecurityParser();
            _sp.LoadXml(Singleton<DataManager>.Instance.GetText("f_errno"));

            SecurityElement _se = _sp.ToXml();
            if (_se != null)
            {
                SecurityElement _single, _code, _content;
                ArrayList _arraylist = _se.Children;

                // Each child element must hold the code as its first child and the message as its
                // second.
                for (int i = 0; i < _arraylist.Count; i++)
                {
                    _single = _arraylist[i] as SecurityElement;
                    _code = _single.Children[0] as SecurityElement;
                    _content = _single.Children[1] as SecurityElement;

                    // A repeated code overwrites the earlier message.
                    code_errors[uint.Parse(_code.Text)] = _content.Text;
                }
            }
        }

        public static bool ErrorAlert(uint errorCode, List<string> args)
        {
            // Zero means no error: nothing is logged and false is returned.
            if (0 != errorCode)
            {
                string _error = GetError(errorCode, args);
                Logger.Log(_error);
                return true;
            }
            return false;
        }

        public static bool ErrorTips(uint errorCode, List<string> args)
        {
            if (0 != errorCode)
            {
                string _error = GetError(errorCode, args);
                Logger.Log(_error);
                return true;
            }
            return false;
        }

        public static string GetError(uint errorCode, List<string> args)
        {
            string _returnValue = null;
            code_errors.TryGetValue(errorCode, out _returnValue);
            // The unknown-code text receives the code as its {0} argument.
            if (_returnValue == null)
                return string.Format(Language.Get("unknow"), errorCode);
            try
            {
                string[] _args = args.ToArray();
                return string.Format(_returnValue, _args);
            }
            catch
            {
                // Reached when formatting throws, for example when a template uses {0} and {1} but
                // only one arg is given; the raw template, the code and the argument count are
                // returned instead.
                return string.Format("{0}[{1}]的不匹配参数{2}", _returnValue, errorCode, args.Count);
            }
        }

    }

}
