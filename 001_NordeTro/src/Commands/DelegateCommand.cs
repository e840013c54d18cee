/*
 * Puts the model layer's DelegateCommand in the UI namespace and passes the execute action
 * straight to the base.
 */
using System;

namespace NordeTro.Commands
{
    /// <summary>
    /// 前台使用的命令，即模型层的 Models.Commands.DelegateCommand
    /// </summary>
    public class DelegateCommand : Models.Commands.DelegateCommand
    {
        public DelegateCommand(Action<object> execute) : base(execute)
        {
        }
    }
}
