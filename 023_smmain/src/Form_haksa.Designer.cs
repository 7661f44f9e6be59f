namespace sm_main
{
    partial class Form_haksa
    {
    }
}
