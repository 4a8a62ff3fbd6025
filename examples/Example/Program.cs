// Example: the library parts of LithiumTester used from other code.
// Run: dotnet build examples/Example && mono examples/Example/bin/Debug/net48/Example.exe
using System;
using System.Collections;
using System.IO;
using ExpressionParser;
using LTSpice;

class Program
{
    static void Main()
    {
        // A waveform: two channels, five points sampled at 1 kHz.
        var wave = new FormatterLTSpice();
        wave.CreateScopeBuffer("Example discharge", 2, 5, 1000.0);
        wave.SetChannelNames(new[] { "V(cell)", "I(load)" });
        for (int i = 0; i < 5; i++)
            wave.SetData(i, i / 1000.0, new[] { 3.3f - 0.05f * i, -2.0f });

        // Write it as raw, text and CSV, then read each file back.
        string dir = Path.Combine(Path.GetTempPath(), "LithiumTesterExample");
        Directory.CreateDirectory(dir);
        string raw = Path.Combine(dir, "wave.raw"), txt = Path.Combine(dir, "wave.txt"), csv = Path.Combine(dir, "wave.csv");
        wave.WriteRaw(raw);
        wave.WriteText(txt);
        wave.WriteCSV(csv);

        var fromRaw = new FormatterLTSpice();
        fromRaw.ReadRaw(raw);
        Console.WriteLine("--- " + raw);
        Console.Write(fromRaw.GetReport());
        foreach (string file in new[] { txt, csv })
        {
            var fromText = new FormatterLTSpice();
            fromText.ReadText(file);
            Console.WriteLine("--- " + file + ": " + string.Join(", ", fromText.rawVarNames));
        }
        Console.Write(File.ReadAllText(csv));

        // C constant expressions, one operator at a time.
        var defines = new Hashtable { { "CELL_MV", "3300" }, { "CELLS", new HashtableEntry("16", THashType.HT_DEFINE) } };
        IOperand mv = Define(defines, "CELL_MV"), cells = Define(defines, "CELLS");
        var times = new ArithmeticOperator((sbyte)'*');
        var shift = new ArithmeticOperator((sbyte)'<') { Value = "<<" };
        var divide = new ArithmeticOperator((sbyte)'/');
        var negate = new UnaryOperator((sbyte)'-');
        var toByte = new UnaryOperator((sbyte)'(') { Value = "(unsigned char)" };
        Show("CELL_MV * CELLS", times.Eval(mv, cells));
        Show("1 << CELLS", shift.Eval(OperandHelper.CreateOperand("1", typeof(int), 1), cells));
        Show("-CELL_MV", negate.Eval(mv));
        Show("(unsigned char)CELL_MV", toByte.Eval(mv));
        try
        {
            divide.Eval(mv, OperandHelper.CreateOperand("0", typeof(int), 0));
        }
        catch (RPN_Exception e)
        {
            Console.WriteLine("CELL_MV / 0: " + e.Message);
        }
    }

    // A define's text as an operand of the type its literal has.
    static IOperand Define(Hashtable defines, string name)
    {
        string text = OperandHelper.GetDefineValue(defines, name);
        return OperandHelper.CreateOperand(name, OperandHelper.GetType(text, typeof(int)), text);
    }

    static void Show(string expression, IOperand result)
    {
        object value = ((Operand)result).Value;
        Console.WriteLine(expression + " = " + value + " (" + value.GetType().Name + ")");
    }
}
