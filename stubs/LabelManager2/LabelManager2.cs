// 替身：CODESOFT 标签打印 COM 库 LabelManager2 的替身（这些机器上没有 CODESOFT 和标签打印机）。
// 只有 dzxfh.btnPrintSf_Click 调用的成员：打开标签模板，填写模板的自由变量，打印，退出。
// PrintDocument 把这张标签的模板名、份数和各变量的值追加写入程序旁边的 printed_labels.txt。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LabelManager2
{
    /// <summary>标签程序：一次打开一个模板。</summary>
    public class ApplicationClass
    {
        private readonly Documents documents;

        public ApplicationClass()
        {
            documents = new Documents(this);
        }

        public Documents Documents
        {
            get { return documents; }
        }

        /// <summary>最后打开的模板，Quit 之后为 null。</summary>
        public Document ActiveDocument { get; internal set; }

        public void Quit()
        {
            // In this stub, Quit only clears ActiveDocument, and the object stays usable so Open
            // works again afterwards. CODESOFT's Quit ends the label application.
            ActiveDocument = null;
        }
    }

    public class Documents
    {
        private readonly ApplicationClass application;

        internal Documents(ApplicationClass application)
        {
            this.application = application;
        }

        /// <summary>打开模板（只记下它的文件名，Windows 的 '\' 也当作路径分隔符）。</summary>
        public Document Open(string strDocName, bool ReadOnly)
        {
            if (string.IsNullOrEmpty(strDocName))
            {
                throw new ArgumentException("标签模板文件名为空");
            }
            string name = strDocName.Replace('\\', '/');
            // The template file is never read, so a missing or wrong path still opens in this
            // stub, whereas CODESOFT fails to open a file it cannot find.
            application.ActiveDocument = new Document(name.Substring(name.LastIndexOf('/') + 1));
            return application.ActiveDocument;
        }
    }

    public class Document
    {
        private readonly string name;
        private readonly Variables variables = new Variables();

        internal Document(string name)
        {
            this.name = name;
        }

        public Variables Variables
        {
            get { return variables; }
        }

        /// <summary>程序旁边的输出文件，每打印一张标签追加一段。</summary>
        public static string OutputFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Document).Assembly.Location), "printed_labels.txt"); }
        }

        /// <summary>“打印”当前变量值：写入 OutputFile，返回 0 表示成功。</summary>
        public int PrintDocument(int Quantity)
        {
            if (Quantity < 1)
            {
                throw new ArgumentOutOfRangeException("Quantity");
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[" + name + "] x" + Quantity);
            foreach (Variable v in variables.FreeVariables.All)
            {
                sb.AppendLine(v.Name + "=" + v.Value);
            }
            sb.AppendLine();
            File.AppendAllText(OutputFile, sb.ToString(), Encoding.UTF8);
            return 0;
        }
    }

    public class Variables
    {
        private readonly FreeVariables freeVariables = new FreeVariables();

        public FreeVariables FreeVariables
        {
            get { return freeVariables; }
        }
    }

    /// <summary>模板的自由变量，按名字取；第一次取到的名字加入模板，按加入顺序打印。</summary>
    public class FreeVariables
    {
        private readonly List<Variable> list = new List<Variable>();

        public Variable Item(object Index)
        {
            string key = Convert.ToString(Index);
            foreach (Variable v in list)
            {
                if (v.Name == key)
                {
                    return v;
                }
            }
            Variable nv = new Variable(key);
            list.Add(nv);
            return nv;
        }

        internal IEnumerable<Variable> All
        {
            get { return list; }
        }
    }

    public class Variable
    {
        internal Variable(string name)
        {
            Name = name;
            Value = "";
        }

        public string Name { get; private set; }

        public string Value { get; set; }
    }
}
