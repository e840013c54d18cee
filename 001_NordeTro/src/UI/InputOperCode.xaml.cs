/*
 * Reads a typed or swiped code from a password box. For SetAuthorCode it stores the code as the
 * RFID of the currently logged-in user, then closes with true.
 */
using System.Windows;
using System.Windows.Input;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using NordeTro.CommControls.CMessageBox;

namespace NordeTro.UI
{
    /// <summary>
    /// 输入（刷卡）操作码
    /// </summary>
    public partial class InputOperCode : BaseWindow
    {
        private EnumInputType inputType;

        public InputOperCode(EnumInputType type)
        {
            InitializeComponent();
            this.inputType = type;
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same handler as the OK button.
            if (e.Key == Key.Return)
            {
                ButtonOK_Click(sender, e);
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            string code = txtCode.Password.Trim();
            if (string.IsNullOrWhiteSpace(code))
            {
                CMessageBox.Show("请刷授权卡", CMessageBoxButton.OK);
                return;
            }
            // Any other input type skips the update and closes with true straight away.
            if (inputType == EnumInputType.SetAuthorCode)
            {
                //授权卡绑定到当前登录用户
                ISysUserBusiness sysUserBusiness = new SysUserBusiness();
                BusunessResult result = sysUserBusiness.UpdateRFID(CommBusiness.GetLoginUserId(), code);
                if (!result.Success)
                {
                    CMessageBox.Show(result.Message, CMessageBoxButton.OK);
                    // Clearing the box means the next swipe starts empty instead of appending to
                    // the rejected code.
                    txtCode.Clear();
                    return;
                }
            }
            this.OkClose();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
