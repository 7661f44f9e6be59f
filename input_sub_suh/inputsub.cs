// input_sub_suh.inputsub: 027's sentence helper; turns sentence endings into the noun endings of school records ("잘한다." -> "잘함.").
namespace dravalio.schoolmaster.input_sub_suh
{
    public class inputsub
    {
        public inputsub(int jj) { }

        /// <summary>Each sentence ending in "다": "한다"/"했다"/"하였다" -> "함", a final ㄴ -> ㅁ ("된다" -> "됨"), "는다" -> "음", "이다" -> "임", else 음/ㅁ after the stem.</summary>
        public string conv_umi_to_im(string s)
        {
            string[] parts = s.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string p = parts[i].TrimEnd();
                if (p.Length < 2 || !p.EndsWith("다")) continue;
                string b = p.Substring(0, p.Length - 1);
                if (b.EndsWith("하였") || b.EndsWith("했")) b = b.Substring(0, b.Length - (b.EndsWith("했") ? 1 : 2)) + "함";
                else if (b.Length > 1 && b.EndsWith("는")) b = b.Substring(0, b.Length - 1) + (jong(b[b.Length - 2]) > 0 ? "음" : "");
                else if (jong(b[b.Length - 1]) == 4) b = b.Substring(0, b.Length - 1) + (char)(b[b.Length - 1] + 12);
                else if (jong(b[b.Length - 1]) > 0) b += "음";
                if (jong(b[b.Length - 1]) == 0) b = b.Substring(0, b.Length - 1) + (char)(b[b.Length - 1] + 16);
                parts[i] = b + parts[i].Substring(p.Length);
            }
            return string.Join(".", parts);
        }

        /// <summary>The final consonant of a Hangul syllable (0 none, 4 ㄴ, 16 ㅁ); -1 for other characters.</summary>
        static int jong(char c) { return c >= '가' && c <= '힣' ? (c - '가') % 28 : -1; }
    }
}
