namespace ValdeNo
{
    class DomainStatus
    {
        public string Domain { get; set; }

        public int Status { get; set; }


    }
}
