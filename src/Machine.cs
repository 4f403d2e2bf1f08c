namespace ZenviNo
{
    public static class Machine
    {
        public static MachineRunStatu machineRunStatu = MachineRunStatu.WaitReset;
        public static FormMode curFormMode = FormMode.None;
    }
}
