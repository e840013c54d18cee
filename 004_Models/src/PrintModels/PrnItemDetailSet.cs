/*
 * Holds the default print order, line count and width for each receipt field as static integers
 * that other code reads when laying out a ticket. They are mutable statics, not constants, so an
 * assignment at run time changes the layout for every later reader in the process. Sort numbers
 * run 1 to 8 for the header fields. They then restart at 1 with EndLine and run without a break
 * through the member and summary fields up to 24.
 */
namespace Models.PrintModels {
    public static class PrnItemDetailSet {
        public static int TicketTitleSortNo = 1;   //打印小票标题
        public static int TicketTitleLine = 1;   //打印小票标题
        public static int StoreNameSortNo = 2;     //小票店名
        public static int StoreNameLine = 1;   //小票店名打印行数
        public static int TicketHeadNote1SortNo = 3;   //小票开头注释X
        public static int TicketHeadNote1Line = 1;   //小票开头注释X打印行数
        public static int TicketHeadNote2SortNo = 4;
        public static int TicketHeadNote2Line = 1;
        public static int TicketHeadNote3SortNo = 5;
        public static int TicketHeadNote3Line = 1;

        public static int BillNoSortNo = 6;
        public static int BillNoLine = 0;
        public static int BillNoWidth = 18;

        public static int CashierNoSortNo = 7;
        public static int CashierNoLine = 0;
        public static int CashierNoWidth = 16;

        public static int MachineNoSortNo = 8;
        public static int MachineNoLine = 0;
        public static int MachineNoWidth = 8;

        //商品信息
        public static int EndLineSortNo = 1;   //分页线
        public static int EndLineLine = 1;   //分页线
        public static int TradeAssistantSortNo = 2;
        public static int TradeAssistantLine = 0;
        public static int TradeAssistantWidth = 16;


        //会员信息
        public static int VipCardNoSortNo = 3;   //打印会员卡号
        public static int VipCardNoLine = 1;   //打印会员卡号
        public static int VipCardNoWidth = 32;   //打印会员卡号

        public static int VipNameSortNo = 4;   //会员姓名
        public static int VipNameLine = 1;
        public static int VipNameWidth = 32;   //会员姓名

        public static int VipTelSortNo = 5;
        public static int VipTelLine = 1;
        public static int VipTelWidth = 32;

        public static int VipAddressSortNo = 6;
        public static int VipAddressLine = 1;
        public static int VipAddressWidth = 32;

        public static int VipCardYeSortNo = 7;
        public static int VipCardYeLine = 1;
        public static int VipCardYeWidth = 32;

        public static int VipBCJiFenSortNo = 8;
        public static int VipBCJiFenLine = 1;
        public static int VipBCJiFenWidth = 32;

        public static int VipLJJiFenSortNo = 9;
        public static int VipLJJiFenLine = 1;
        public static int VipLJJiFenWidth = 32;

        public static int VipSaleTotalSortNo = 10;
        public static int VipSaleTotalLine = 1;
        public static int VipSaleTotalWidth = 32;

        public static int VipChangeSortNo = 11;
        public static int VipChangeLine = 1;
        public static int VipChangeWidth = 32;

        public static int VipItemTimesSortNo = 12;
        public static int VipItemTimesLine = 1;
        public static int VipItemTimesWidth = 32;

        //底部汇总信息
        public static int TotalNumsSortNo = 13;
        public static int TotalNumsLine = 1;
        public static int TotalNumsWidth = 32;

        public static int TotalPackageNumsSortNo = 14;
        public static int TotalPackageNumsLine = 1;
        public static int TotalPackageNumsWidth = 32;

        public static int TotalAmountSortNo = 15;
        public static int TotalAmountLine = 1;
        public static int TotalAmountWidth = 32;

        public static int ProductOrgAmountSortNo = 16;
        public static int ProductOrgAmountLine = 1;
        public static int ProductOrgAmountWidth = 32;

        public static int TotalYhSortNo = 17;
        public static int TotalYhLine = 1;
        public static int TotalYhWidth = 32;

        public static int PayTypeInfoSortNo = 18;
        public static int PayTypeInfoLine = 1;
        public static int PayTypeInfoWidth = 32;

        public static int VipPayInfoSortNo = 19;
        public static int VipPayInfoLine = 1;
        public static int VipPayInfoWidth = 32;

        public static int RetPaySortNo = 20;
        public static int RetPayLine = 1;
        public static int RetPayWidth = 32;

        public static int SettleTimeSortNo = 21;
        public static int SettleTimeLine = 1;
        public static int SettleTimeWidth = 32;

        public static int TicketEndNote1SortNo = 22;
        public static int TicketEndNote1Line = 1;
        public static int TicketEndNote1Width = 32;

        public static int TicketEndNote2SortNo = 23;
        public static int TicketEndNote2Line = 1;
        public static int TicketEndNote2Width = 32;

        public static int TicketEndNote3SortNo = 24;
        public static int TicketEndNote3Line = 1;
        public static int TicketEndNote3Width = 32;
    }
}
