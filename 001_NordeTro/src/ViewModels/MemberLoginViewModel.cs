/*
 * Finds a member by card number or phone for the member login window. GetMember sets Member
 * directly when there is exactly one match and asks through a modal selection window when there
 * are several. okCommand closes with true only after a successful lookup and clears the input
 * either way.
 */
using System;
using System.Collections.Generic;
using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;
using NordeTro.UI;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 会员登录：刷卡或输入卡号/手机号查找会员，多个会员时选择一个
    /// </summary>
    public class MemberLoginViewModel : BaseViewModel
    {
        private string m_InputCode = "";
        public string InputCode
        {
            get { return m_InputCode; }
            set { m_InputCode = value; RaisePropertyChanged(nameof(InputCode)); }
        }

        private MemberInfoModel m_Member;
        public MemberInfoModel Member
        {
            get { return m_Member; }
            set { m_Member = value; RaisePropertyChanged(nameof(Member)); }
        }

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public MemberLoginViewModel(Action closeAction, Action OkcloseAction)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(closeCommand);
        }

        /// <summary>
        /// 按卡号/手机号精确查找会员。小于0为失败，成功时 Member 为找到的会员。
        /// </summary>
        public int GetMember(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                CMessageBox.Show(Constants.MemberCardEmptyWarning, CMessageBoxButton.OK);
                return -1;
            }

            BusunessResult result = memberBusiness.GetMemberList(code.Trim(), "1", "20", true, false);
            if (!result.Success)
            {
                CMessageBox.Show(result.Message, CMessageBoxButton.OK);
                return -1;
            }
            // Data of any other type is treated like an empty list.
            List<MemberInfoModel> list = result.Data as List<MemberInfoModel>;
            if (list == null || list.Count == 0)
            {
                CMessageBox.Show(Constants.MemberEmptyWarning, CMessageBoxButton.OK);
                return -1;
            }
            // A single match is taken without asking.
            if (list.Count == 1)
            {
                Member = list[0];
                return 1;
            }

            MemberSelect memberSelect = new MemberSelect(list);
            // Cancelling the selection, or confirming without a row, leaves Member unchanged and
            // returns -1.
            if (memberSelect.ShowDialog() != true || memberSelect.CurrentDetail == null)
            {
                return -1;
            }
            // Clears the selection mark on the chosen member before it is kept.
            memberSelect.CurrentDetail.IsSelected = false;
            Member = memberSelect.CurrentDetail;
            return 1;
        }

        private void okCommand(object obj)
        {
            // A failed lookup returns -1 but leaves any earlier Member in place, so the return
            // value, not Member alone, decides whether the window closes.
            if (GetMember(InputCode) > 0 && Member != null)
            {
                BaseOkClose();
            }
            // Runs on both success and failure, so the box is empty for the next swipe.
            InputCode = "";
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }
    }
}
