namespace GarbeRix.BOJ
{
    public class clsSeasontable
    {
        public string CreatedBy_UserID { get; set; }
        public string SeasonEndDate { get; set; }
        public string SeasonID { get; set; }
        public string SeasonStartDate { get; set; }
        public string SeasonTitle { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
