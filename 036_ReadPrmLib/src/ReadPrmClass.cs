/*
 * Interprets a line-based drawing script. ReadCommand turns each raw row into a string array that
 * holds a numeric command code, a parameter count and the comma-split parameters, and the readers
 * dispatch on that code. ReadPRM and ReadPRMWpf run the rows in order against a solver created for
 * each call, which stores script variables and evaluates every numeric expression. They keep a
 * current pen position and line style, and append lines, arcs, text and other entities to the
 * shared m_EntitiesList field. IF, ELSE, REPEAT and WHILE work by moving the row index inside the
 * main for loop, and INSERT recursively runs another file into the same list, passing it the
 * current variables. GetVarList and GetOptions are lighter passes over the same format: the first
 * lists the VAR defaults, which the short ReadPRMWpf overload feeds back in as overrides, and the
 * second collects OPTIONS blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BrareRel;

namespace ReadPrmLib
{
    /// <summary>
    /// Class to read a prm file and to create the geometries by managing it as an array of entities.
    /// </summary>
    public class ReadPrmClass
    {       

        /// <summary>
        /// List of the entities composing the geometry
        /// </summary>
        private TentitiesList m_EntitiesList;
        /// <summary>
        /// When true, every entity-producing command in ReadPRM redraws the whole list onto the
        /// caller's Graphics right after adding its entities, so the build-up appears step by step.
        /// The constructor sets it to false, and ReadPRMWpf never reads it.
        /// </summary>
        private bool m_isDebug;

        /// <summary>
        /// Constructor function which initializes the variables of the object.
        /// </summary>
        public ReadPrmClass()
        {
            // The list is created once per instance and then reused. ReadPRM and ReadPRMWpf append
            // to it, clear it only when Reset is true or the file cannot be read, and return this
            // same object. A caller holding an earlier result therefore sees later changes, and
            // INSERT depends on this because the nested call writes into the same list.
            m_EntitiesList = new TentitiesList();
            m_isDebug = false;
        }


        /// <summary>
        /// return the n of variables, read in prm file
        /// </summary>
        public int GetVarList(string FileName, ref PRM_VAR_DATA[] vdarray, string workingPath)
        {
            // Runs only the VAR declarations, from the first row up to ENDVAR, in a private
            // solver, so that the values the file assigns by default can be listed. Every other
            // command is parsed and ignored. vdarray is replaced only when the solver ends up
            // holding at least one variable. The return value is the solver's variable count, or
            // zero when the file cannot be read.
            int index, i, j, k;            
            bool EndLoop = false;
            string var, sVar, sVarTemp;
            string[] cmdLine = null;
            double result = 0f;
            // This solver exists for this pass only and is disposed before the final return, so
            // nothing defined here reaches ReadPRM or ReadPRMWpf except through the returned
            // array.
            solver32w.ManagedSolver32 m_Slv32x = new solver32w.ManagedSolver32();
            string sTemp = "";
            sVarTemp = sTemp;
            sVar = sTemp;
            var = sTemp;
            EndLoop = false;
            string[] components = Common.SafeReadAllLines(FileName, workingPath);
            // A null from SafeReadAllLines is handled as an unreadable file: zero is returned and
            // the caller's vdarray is left as it was.
            if (components == null) return 0;
            i = 0;
            // An empty file leaves cmdLine null, so the loop below never runs and the count is
            // whatever the fresh solver reports.
            if (components.Count() > 0)
                cmdLine = ReadCommand(components[i]);
            while (!EndLoop && cmdLine != null)
            {
                // Element 0 is the command code as text. Rows that match no keyword, blank ones
                // included, come back as code 0 and fall through to the next row.
                k = int.Parse(cmdLine[0]);
                // The default expression in parameter 3 must solve, otherwise the declaration is
                // dropped and the name stays undefined in this pass. Values from earlier VAR rows
                // are already in the solver, so a later default may refer to them, for example VAR
                // H = W/2 after VAR W = 100.
                if (k == 1)
                {
                    //ottiene la stringa dell'espressione
                    if (Evaluate(ref cmdLine[3], ref result, ref m_Slv32x) == true)
                    {
                        //ottiene il nome x della variabile (e la relativa dimensione array nel caso sia indicata tra le [] )
                        var = cmdLine[2];
                        // k is reused here as the array size; 0 means a plain scalar name.
                        k = 0;
                        //verifica se è indicata nome[dim]
                        int sPos = var.IndexOf('[');
                        int fPos = var.IndexOf(']');
                        if (sPos != -1 && fPos != -1)
                        {
                            // The Substring length reduces to fPos - sPos - 1, so it takes exactly
                            // the characters between the first '[' and the first ']'. For A[N+1],
                            // sVar becomes N+1 and var becomes A.
                            sVar = var.Substring(sPos + 1, var.Length - sPos - (var.Length - fPos) - 1);
                            var = var.Substring(0, sPos);
                            // The size text is bracket-expanded and solved on its own. A failed
                            // solve leaves k at 0, which declares the bare name instead of an
                            // array.
                            PreProcess(ref sVar, ref m_Slv32x);
                            m_Slv32x.SetExpression(sVar, 1);
                            if (m_Slv32x.SolveExpression() == 1)
                                k = (int)Math.Floor(m_Slv32x.GetResult());
                        }
                        sVarTemp = var;

                        j = 0;
                        // Array elements become separate numbered scalars counted from 1: VAR A[3]
                        // = 5 sets A1, A2 and A3, each to 5. The do-while runs at least once, so a
                        // scalar, or a size that floors to zero or less, sets the bare name A.
                        do
                        {
                            if (k > 0)
                                var = sVarTemp + (j + 1).ToString();
                            else
                                var = sVarTemp;

                            //aggiunge il valore alla lista delle variabili
                            m_Slv32x.SetVariable(var, result);
                            j++;
                        } while (j < k);
                    }
                }
                else if (k == 26)
                {
                    // ENDVAR closes the declaration section; rows after it are never read by this
                    // method.
                    EndLoop = true;
                    break;
                }

                //alla fine ripete il ciclo successivo
                i++;
                // Reaching the end of the file also stops the pass, so a file without ENDVAR is
                // read to its last row.
                if (components.Count() <= i)
                    break;
                cmdLine = ReadCommand(components[i]);
            }
            // Reads back, by index, every variable the solver now holds, into a new array sized to
            // that count.
            index = m_Slv32x.GetVarNumber();
            if (index > 0)
            {
                vdarray = new PRM_VAR_DATA[index];
                for (i = 0; i < index; i++)
                {
                    // (char) (32) -> space
                    string name = "                                                                                                    ";
                    double value = 0d;                    
                    // GetVariable returns the name and value for index i through its ref
                    // parameters; the space-filled string is what is passed in for the name.
                    m_Slv32x.GetVariable(i, ref name, ref value);
                    vdarray[i] = new PRM_VAR_DATA(name, value);
                }
            }
            m_Slv32x.Dispose();
            return index;
        }


        /// <summary>
        /// Returns the options to show in the form at run-time
        /// </summary>
        public int GetOptions(string in_FileName, ref OPTIONS_DATA[] optdata, string workingDir)
        {
            // Makes two passes over the rows. The first counts OPTIONS rows to size optdata; the
            // second fills one OPTIONS_DATA for each block. optdata is left as passed when there
            // are no blocks or the file cannot be read.
            int index = 0;

            string[] components = Common.SafeReadAllLines(in_FileName, workingDir);
            if (components == null) return 0;

            for (int j = 0; j < components.Count(); j++)
            {
                // Counts the rows whose parsed code is 27, that is rows starting with OPTIONS;
                // each row is parsed again in the second pass.
                if (int.Parse(ReadCommand(components[j])[0]) == 27) index++;
            }

            if (index > 0)
            {
                // This method never sets any variables in this solver, so option keys are solved
                // without script variables.
                solver32w.ManagedSolver32 m_Slv32w = new solver32w.ManagedSolver32();
                optdata = new OPTIONS_DATA[index];

                index = 0;
                for (int j = 0; j < components.Count(); j++)
                {
                    string[] cmdLine = ReadCommand(components[j]);
                    int k = int.Parse(cmdLine[0]);
                    if (k == 27)
                    {
                        // The block's single parameter is its name, already upper-cased and
                        // stripped of spaces by ReadCommand.
                        optdata[index] = new OPTIONS_DATA(cmdLine[2]);

                        // Steps past the OPTIONS row and consumes the block's rows in the inner
                        // loop. When the inner loop breaks on ENDOPTIONS, the outer j++ moves past
                        // that row, so block rows are not examined again as possible OPTIONS rows.
                        j++;
                        for (; j < components.Count(); j++)
                        {
                            cmdLine = ReadCommand(components[j]);
                            k = int.Parse(cmdLine[0]);
                            if ( k == 28) break;
                            // A block row such as 1 = Steel matches no keyword, so ReadCommand
                            // returns it whole as parameter 2, already turned into 1=STEEL. The
                            // text before the first '=' is the key expression and the text after
                            // it is the option text.
                            string sTemp = cmdLine[2];
                            int ii = sTemp.IndexOf("=");
                            string value = "";
                            string condition = "";
                            if (ii != -1)
                            {
                                condition = sTemp.Substring(0, ii);
                                value = sTemp.Substring(ii + 1, sTemp.Length - ii - 1);
                            }
                            // A row with no '=', or with nothing before it, is skipped. A key that
                            // does not solve is skipped as well, so a block can hold fewer options
                            // than it has rows.
                            if (condition != "")
                            {
                                PreProcess(ref condition, ref m_Slv32w);
                                m_Slv32w.SetExpression(condition, 1);
                                if (m_Slv32w.SolveExpression() == 1)
                                {
                                    double result = m_Slv32w.GetResult();
                                    // The key is stored as the solved double: 2*3=SIX adds key 6
                                    // with text SIX.
                                    optdata[index].AddOption(result, value);
                                }
                            }
                        }
                        // index is the next free slot while filling, and at the end it is the
                        // returned block count.
                        index++;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Used to preprocess variable dimension and the coding []
        /// </summary>
        private void PreProcess(ref string expression, ref solver32w.ManagedSolver32 solver)
        {
            //Preprocesses the variable dimension and the coding []            
            string sTemp = "";
            // Rewrites each bracketed index in the expression as an integer, so that elements
            // declared by VAR as A1, A2… can be addressed as A[1], A[2]. Pairs are handled left to
            // right, one per pass: with I = 1, A[I+1]*B[2] becomes A2*B[2] and then A2*B2. Indices
            // are floored, so 2.7 selects element 2. If any index fails to solve, the loop stops
            // and the expression is left exactly as it came in, with none of the earlier rewrites
            // applied.
            bool elaborated;
            string str1, str2, str3;            
            int k;
            str2 = sTemp;
            str3 = sTemp;
            str1 = sTemp;
            bool Error = false;
            str1 = expression;
            do
            {
                elaborated = false;
                int Spos = str1.IndexOf('[');
                int Epos = str1.IndexOf(']');
                if (Spos != -1 && Epos != -1)
                {
                    // Takes the text between the first '[' and the first ']' (length Epos - Spos -
                    // 1) and keeps everything after the ']' in str2 for reassembly.
                    str3 = str1.Substring(Spos + 1, str1.Length - Spos - (str1.Length - Epos) - 1);
                    str2 = str1.Substring(Epos + 1);
                    k = 0;
                    solver.SetExpression(str3, 1);
                    if (solver.SolveExpression() == 1)
                    {
                        k = (int)Math.Floor(solver.GetResult());
                        elaborated = true;
                    }
                    else
                        Error = true;
                    str1 = str1.Substring(0, Spos);
                    str1 = str1 + k.ToString() + str2;
                }

            } while (elaborated);
            // Only a fully successful expansion is written back through the ref parameter. Callers
            // such as Evaluate then solve either the expanded text or the untouched original.
            if (Error == false)
                expression = str1;
        }


        /// <summary>
        /// Used to get the result of the expression as double
        /// </summary>
        private bool Evaluate(ref string expression, ref double result, ref solver32w.ManagedSolver32 solver)
        {
            // Expands bracket indices, hands the text to the solver and reports whether it solved.
            // On success the value is stored in result. On failure result keeps whatever it held,
            // which matters because callers pass shared variables such as XP and jmpval. The
            // expression is passed by ref, so when expansion succeeds the caller's string, often a
            // cmdLine element, is replaced by its expanded form.
            bool Evaluated = false;
            PreProcess(ref expression, ref solver);
            solver.SetExpression(expression, 1);
            solver.SolveExpression();
            
             //estraz. risultato
            if (solver.SolveExpression() == 1)
            {
                result = solver.GetResult();
                Evaluated = true;
            }
            return Evaluated;
        }

        /// <summary>
        /// Elaborates a string command
        /// </summary>
        private string ElaborateString(string cmdLine, string Constant)
        {
            // Removes the first occurrence of the keyword and trims the rest. Callers reach this
            // only after checking that the row starts with that keyword, so the leading copy is
            // the one removed. If the keyword is absent, the text is only trimmed.
            int i = cmdLine.IndexOf(Constant);
            cmdLine = (i < 0) ? cmdLine : cmdLine.Remove(i, Constant.Length); //Deletes the command CONSTANT
            cmdLine = cmdLine.Trim();
            return cmdLine;
        }

        /// <summary>
        /// Truncates a command removing any after and equal a comment delimiter
        /// </summary>
        private string TruncateString(string inputstring, char chr, int dir = 0)
        {
            // troncatura comando da commenti
            int k = -1;
            // Cuts the string just before the first occurrence of chr when dir is 0, or before the
            // last one for any other dir; if chr is absent, the string is returned whole. For
            // example, cutting "LINETO 5,5 ; edge" at ';' gives "LINETO 5,5 ". INSERT uses this to
            // drop a file extension at the first '.'.
            if (dir == 0)
                k = inputstring.IndexOf(chr);
            else
                k = inputstring.LastIndexOf(chr);
            string InOut = inputstring;
            if (k != -1)
                InOut = inputstring.Substring(0, k);
            return InOut;
        }

        /// <summary>
        /// Function to read - türn the component command as string in an array or string
        /// </summary>
        public string[] ReadCommand(string curCmdRow)
        {
            // Turns one raw script row into an array. Element 0 is the command code, element 1 is
            // the parameter count ParNo, and elements 2 to ParNo + 1 hold the parameters as text.
            // Only a null row gives null. A blank or unrecognised row becomes code 0 with one
            // parameter holding the remaining text, which is how GetOptions reads the rows inside
            // an OPTIONS block.
            string[] outCommand = null;
            string tmpStr, CmdLine, curParameter;
            short cmdCode;
            int ParNo;
            bool EndLoop = false;
            cmdCode = 0;
            if (curCmdRow != null)
            {
                // troncatura comando da commenti
                curCmdRow = TruncateString(curCmdRow, '\n'); //toglie il carriage return
                // Everything after the first ';' is a comment and is removed before any other
                // step.
                curCmdRow = TruncateString(curCmdRow, ';');

                // All spaces are removed and the row is upper-cased, so keywords, variable names
                // and TEXT or ATTRIB strings all lose their spaces and case: the text Hello World
                // ends up as HELLOWORLD.
                curCmdRow = curCmdRow.Replace(" ", ""); //toglie gli spazi all'interno della stringa
                curCmdRow = curCmdRow.Trim(); //toglie gli spazi all'inizio e alla fine
                curCmdRow = curCmdRow.ToUpper();// converte tutto in maiuscolo

                // With spaces gone, the keyword runs into its first argument (IF X > 1 is now
                // IFX>1), so keywords are matched as a prefix at position 0 and then cut off. No
                // keyword in this chain begins with another one (ENDIF does not begin with IF), so
                // each row matches at most one branch.
                if (curCmdRow.IndexOf("VAR") == 0)
                {
                    //elimina il comando VAR
                    int i = curCmdRow.IndexOf("VAR");
                    curCmdRow = (i < 0) ? curCmdRow : curCmdRow.Remove(i, "VAR".Length); //Deletes the command VAR
                    curCmdRow = curCmdRow.Trim();
                    char[] str = curCmdRow.ToCharArray();
                    int x = curCmdRow.IndexOf("=");
                    if (x != -1)
                    {
                        // The first '=' becomes a comma so that name and value split into two
                        // parameters: VAR A[2] = 10 becomes A[2],10. Only the first '=' is
                        // changed, so a later '=' inside the value stays as it is.
                        str[x] = ',';
                        curCmdRow = string.Join("", str);
                    }
                    // VAR gives code 1 with two parameters, the name and the default expression;
                    // SET below produces the same shape with code 2.
                    cmdCode = 1;
                }
                else if (curCmdRow.IndexOf("ENDVAR") == 0)
                {
                    // Closing keywords take no parameters, so whatever text follows them is
                    // discarded.
                    curCmdRow = "";
                    cmdCode = 26;   //FIN_VAR
                }
                else if (curCmdRow.IndexOf("SET") == 0)
                {
                    int i = curCmdRow.IndexOf("SET"); //elimina il comando SET
                    curCmdRow = (i < 0) ? curCmdRow : curCmdRow.Remove(i, "SET".Length); //Deletes the command SET
                    curCmdRow = curCmdRow.Trim();
                    char[] str = curCmdRow.ToCharArray();
                    int x = curCmdRow.IndexOf("=");
                    if (x != -1)
                    {
                        str[x] = ',';
                        curCmdRow = string.Join("", str);
                    }
                    cmdCode = 2;
                }
                else if (curCmdRow.IndexOf("MOVETO") == 0)
                {
                    int i = curCmdRow.IndexOf("MOVETO"); //elimina il comando MOVETO
                    curCmdRow = (i < 0) ? curCmdRow : curCmdRow.Remove(i, "MOVETO".Length); //Deletes the command MOVETO
                    curCmdRow = curCmdRow.Trim();
                    cmdCode = 3;
                }
                else if (curCmdRow.IndexOf("MOVEREL") == 0) //elimina il comando MOVEREL
                {
                    curCmdRow = ElaborateString(curCmdRow, "MOVEREL");
                    cmdCode = 4;
                }
                else if (curCmdRow.IndexOf("LINETO") == 0) //elimina il comando LINETO
                {
                    curCmdRow = ElaborateString(curCmdRow, "LINETO");
                    cmdCode = 5;
                }
                else if (curCmdRow.IndexOf("LINEREL") == 0) //elimina il comando LINEREL
                {
                    curCmdRow = ElaborateString(curCmdRow, "LINEREL");
                    cmdCode = 6;
                }
                else if (curCmdRow.IndexOf("ARCTO") == 0)
                {  //elimina il comando ARCTO
                    curCmdRow = ElaborateString(curCmdRow, "ARCTO");
                    cmdCode = 7;
                }
                else if (curCmdRow.IndexOf("CIRCLE") == 0)
                {  //elimina il comando CIRCLE
                    curCmdRow = ElaborateString(curCmdRow, "CIRCLE");
                    cmdCode = 8;
                }
                else if (curCmdRow.IndexOf("FCIRCLE") == 0)
                {  //elimina il comando FCIRCLE
                    curCmdRow = ElaborateString(curCmdRow, "FCIRCLE");
                    cmdCode = 9;
                }
                else if (curCmdRow.IndexOf("RECTANGLE") == 0)
                {  //elimina il comando RECTANGLE
                    curCmdRow = ElaborateString(curCmdRow, "RECTANGLE");
                    cmdCode = 10;
                }
                else if (curCmdRow.IndexOf("BOX") == 0)
                {  //elimina il comando BOX
                    curCmdRow = ElaborateString(curCmdRow, "BOX");
                    cmdCode = 11;
                }
                else if (curCmdRow.IndexOf("LINESTYLE") == 0)
                {  //elimina il comando LINESTYLE
                    curCmdRow = ElaborateString(curCmdRow, "LINESTYLE");
                    cmdCode = 12;
                }
                else if (curCmdRow.IndexOf("COLOR") == 0)
                {  //elimina il comando COLOR
                    curCmdRow = ElaborateString(curCmdRow, "COLOR");
                    cmdCode = 13;
                }
                else if (curCmdRow.IndexOf("TEXT") == 0)
                {  //elimina il comando TEXT
                    curCmdRow = ElaborateString(curCmdRow, "TEXT");
                    cmdCode = 14;
                }
                else if (curCmdRow.IndexOf("ATTRIB") == 0)
                {  //elimina il comando ATTRIB
                    curCmdRow = ElaborateString(curCmdRow, "ATTRIB");
                    cmdCode = 15;
                }
                else if (curCmdRow.IndexOf("DUPLICATE") == 0)
                {  //elimina il comando DUPLICATE
                    curCmdRow = ElaborateString(curCmdRow, "DUPLICATE");
                    cmdCode = 16;
                }
                else if (curCmdRow.IndexOf("LQUOTE") == 0)
                {  //elimina il comando LQUOTE
                    curCmdRow = ElaborateString(curCmdRow, "LQUOTE");
                    cmdCode = 33;
                }
                else if (curCmdRow.IndexOf("LDIM") == 0)
                {  //elimina il comando LDIM
                    curCmdRow = ElaborateString(curCmdRow, "LDIM");
                    cmdCode = 33;
                }
                else if (curCmdRow.IndexOf("RDIM") == 0)
                {  //elimina il comando RDIM
                    curCmdRow = ElaborateString(curCmdRow, "RDIM");
                    cmdCode = 34;
                }
                else if (curCmdRow.IndexOf("IF") == 0)
                {  //elimina il comando IF
                    curCmdRow = ElaborateString(curCmdRow, "IF");
                    cmdCode = 18;
                }
                else if (curCmdRow.IndexOf("REPEAT") == 0)
                {
                    curCmdRow = ElaborateString(curCmdRow, "REPEAT");
                    cmdCode = 21;
                }
                else if (curCmdRow.IndexOf("ENDREPEAT") == 0)
                {
                    curCmdRow = "";
                    cmdCode = 22;
                }
                else if (curCmdRow.IndexOf("INSERT") == 0)
                {  //elimina il comando INSERT
                    curCmdRow = ElaborateString(curCmdRow, "INSERT");
                    cmdCode = 23;
                }
                else if (curCmdRow.IndexOf("ELSE") == 0)
                {
                    curCmdRow = "";
                    cmdCode = 19;
                }
                else if (curCmdRow.IndexOf("ENDIF") == 0)
                {
                    curCmdRow = "";
                    cmdCode = 20;
                }
                else if (curCmdRow.IndexOf("WHILE") == 0)
                {  //elimina il comando WHILE
                    curCmdRow = ElaborateString(curCmdRow, "WHILE");                    
                    cmdCode = 24;
                }
                else if (curCmdRow.IndexOf("ENDWHILE") == 0)
                {
                    curCmdRow = "";
                    cmdCode = 25;
                }
                else if (curCmdRow.IndexOf("OPTIONS") == 0)
                {  //elimina il comando OPTIONS
                    curCmdRow = ElaborateString(curCmdRow, "OPTIONS");
                    cmdCode = 27;
                }
                else if (curCmdRow.IndexOf("ENDOPTIONS") == 0)
                {
                    curCmdRow = "";
                    cmdCode = 28;
                }
                else if (curCmdRow.IndexOf("TRIANGLE") == 0)
                {  //elimina il comando TRIANGLE
                    curCmdRow = ElaborateString(curCmdRow, "TRIANGLE");
                    cmdCode = 29;
                }
                else if (curCmdRow.IndexOf("LINEWIDTH") == 0)//elimina il comando LINEWIDTH
                {
                    curCmdRow = ElaborateString(curCmdRow, "LINEWIDTH");
                    cmdCode = 30;
                }
                else if (curCmdRow.IndexOf("GETCURSOR") == 0)//elimina il comando GETCURSOR
                {
                    curCmdRow = ElaborateString(curCmdRow, "GETCURSOR");
                    cmdCode = 31;
                }
                else if (curCmdRow.IndexOf("ELLIPSE") == 0)//elimina il comando ELLIPSE
                {
                    curCmdRow = ElaborateString(curCmdRow, "ELLIPSE");
                    cmdCode = 32;
                }
            }
            else
            {
                EndLoop = true;
            }
            if (EndLoop == false)
            {
                // Each code has a fixed parameter count, and the readers index cmdLine by these
                // positions. TEXT has four, so its string is at cmdLine[5]. LDIM has seven, so its
                // variable name is at cmdLine[8]. Code 0 and any other code not listed fall to the
                // default of one parameter.
                switch (cmdCode)
                {
                    case 1:
                        ParNo = 2;
                        break;
                    case 26:
                        ParNo = 0;
                        break;
                    case 2:
                        ParNo = 2;
                        break;
                    case 3:
                        ParNo = 2;
                        break;
                    case 4:
                        ParNo = 2;
                        break;
                    case 5:
                        ParNo = 2;
                        break;
                    case 6:
                        ParNo = 2;
                        break;
                    case 7:
                        ParNo = 5;
                        break;
                    case 8:
                        ParNo = 1;
                        break;
                    case 9:
                        ParNo = 1;
                        break;
                    case 10:
                        ParNo = 2;
                        break;
                    case 11:
                        ParNo = 2;
                        break;
                    case 12:
                        ParNo = 1;
                        break;
                    case 13:
                        ParNo = 1;
                        break;
                    case 14:
                        ParNo = 4;
                        break;
                    case 15:
                        ParNo = 3;
                        break;
                    case 16:
                        ParNo = 4;
                        break;
                    case 23:
                        ParNo = 1;
                        break;
                    case 17:
                    case 33:
                        ParNo = 7;
                        break;
                    case 34:
                        ParNo = 5;
                        break;
                    case 18:
                        ParNo = 1;
                        break;
                    case 19:
                        ParNo = 0;
                        break;
                    case 20:
                        ParNo = 0;
                        break;
                    case 21:
                        ParNo = 1;
                        break;
                    case 22:
                        ParNo = 0;
                        break;
                    case 24:
                        ParNo = 1;
                        break;
                    case 25:
                        ParNo = 0;
                        break;
                    case 27:
                        ParNo = 1;
                        break;
                    case 28:
                        ParNo = 0;
                        break;
                    case 29:
                        ParNo = 6;
                        break;
                    case 30:
                        ParNo = 1;
                        break;
                    case 31:
                        ParNo = 2;
                        break;
                    case 32:
                        ParNo = 6;
                        break;
                    default:
                        ParNo = 1;
                        break;
                }
                // Two header slots plus one slot for each parameter.
                outCommand = new string[(ParNo + 2)];
                CmdLine = curCmdRow;
                tmpStr = cmdCode.ToString();
                outCommand[0] = tmpStr;
                tmpStr = ParNo.ToString();
                outCommand[1] = tmpStr;
                // Each parameter is the text up to the next comma. When no comma is left, the rest
                // of the row is taken but not consumed, so missing trailing parameters repeat the
                // last one: LINETO 5 yields {"5","2","5","5"}, a line to (5,5). Text beyond the
                // expected count is dropped, so LINETO 1,2,3 gives parameters 1 and 2. A comma
                // inside an expression also splits it.
                for (int j = 0; j < ParNo; j++)
                {
                    int i = CmdLine.IndexOf(',');
                    bool noComma = false;
                    if (i == -1) { noComma = true; i = CmdLine.Length; }
                    curParameter = CmdLine.Substring(0, i);
                    outCommand[(2 + j)] = curParameter;
                    if (!noComma)
                        CmdLine = CmdLine.Substring(i+1, CmdLine.Length - (i + 1));
                }
            }
            return outCommand;
        }

        /// <summary>
        /// Reads a prm file specified and returns the geometry in vector form
        /// </summary>
        public TentitiesList ReadPRM(string in_FileName, ref Graphics graphics, Rectangle Rect, bool Draw, bool EntitiesOnly, 
            ref PRM_VAR_DATA[] vdarray, int vdcount,  double xorig, double yorig, bool Reset, ref SCALING_DATA _sd, 
            bool ShowErrorMessage, string workingDir)
        {
            // Executes the script rows in order and builds entities into m_EntitiesList. Variables
            // live in a solver created for this call, and the first vdcount entries of vdarray
            // override VAR defaults by exact name. _xold/_yold is the pen: MOVETO and MOVEREL set
            // it, LINETO, LINEREL and ARCTO advance it, and the shape commands are placed relative
            // to it. LineType, LineColor and LineWeight hold the current style. After the loop the
            // list is translated by (xorig, yorig) and, when Draw is true, scaled and drawn on
            // graphics inside Rect.
            string var;
            string sVar = "";
            double num, den, result = 0d, jmpval = 0d,
                XP, YP, X2P = 0d, Y2P = 0d, XCP = 0d, YCP = 0d, Xc, Yc, Raggio = 0d,
                LineWeight, LstLineX, LstLineY, quoteval = 0d,
                xmin, ymin, xmax, ymax, size, sizx, sizy, mx, my, xm, ym;
            int len, j, k, disp, X2O, Y2O, Lx, LineType, LineColor;
            int residui = 0;
            double _xold = 0f;
            double _yold = 0f;
            int sidx = 0;
            int endx = 0;
            int loopx = 0;
            bool EndLoop;
            TEntity entity;
            TentitiesList lst;
            PRM_VAR_DATA[] vd;
            // Vector helper reused by RDIM to compute the arrowhead strokes.
            Vector vect = new Vector();
            
            Xc = 0f;
            Yc = 0f;
            xm = 0d;
            ym = 0d;

            // Each call creates its own solver, so a nested INSERT call gets a separate variable
            // table and cannot change this one. The solver is disposed before each return of this
            // method.
            solver32w.ManagedSolver32 m_Slv32w = new solver32w.ManagedSolver32();

            // Without Reset, new entities are appended to whatever the list already holds; this is
            // how INSERT adds a nested file's geometry.
            if (Reset == true && m_EntitiesList != null)
                m_EntitiesList.Clear();

            string[] components = Common.SafeReadAllLines(in_FileName, workingDir);
            // An unreadable file clears the list even when Reset is false, and the list is
            // returned empty without drawing.
            if (components == null)
            {
                m_EntitiesList.Clear();
                m_Slv32w.Dispose();
                return m_EntitiesList;
            }
            // Pen and style start at zero on every call, nested INSERT calls included, so an
            // inserted file starts at (0,0) with line type, colour and width 0.
            XP = 0f;     //ascissa punto geometria 
            YP = 0f;		//ordinata punto geometria
            LineType = 0;
            LineColor = 0;
            LineWeight = 0;
            disp = 0;
            // The row index i is also the program counter: IF, ELSE, REPEAT, WHILE and their
            // closing rows move it, and the for increment then steps to the row after. Each visit
            // re-parses the raw row, so expressions are solved again with the current variable
            // values on every loop pass. SET (code 2) simply solves parameter 3 and stores it
            // under the name in parameter 2.
            for (int i = 0; i < components.Count(); i++)
            {
                string[] cmdLine = ReadCommand(components[i]);
                //ottiene il comando
                k = int.Parse(cmdLine[0]);
                //ottiene il n di parametri per quel comando
                j = int.Parse(cmdLine[1]);
                // VAR declares a variable or a numbered array. The default is solved first and
                // then replaced by a caller-supplied value with the same name: a default W = 100
                // with vdarray holding W = 250 stores 250. If the default does not solve, nothing
                // is stored, even when vdarray has the name.
                if (k == 1)
                {
                    //ottiene la stringa dell'espressione
                    if (Evaluate(ref cmdLine[3], ref jmpval, ref m_Slv32w) == true)
                    {
                        //ottiene il nome x della variabile (e la relativa dimensione array nel caso sia indicata tra le [] )
                        var = cmdLine[2];
                        k = 0;
                        //verifica se è indicata nome[dim]
                        int sPos = var.IndexOf('[');
                        int fPos = var.IndexOf(']');
                        if (sPos != -1 && fPos != -1)
                        {
                            // Unlike GetVarList, the size is solved through Evaluate into result
                            // and then floored. A failed size leaves k at 0 and declares the bare
                            // name.
                            string expr = var.Substring(sPos + 1, var.Length - sPos - (var.Length - fPos) - 1);
                            var = var.Substring(0, sPos);
                            if (Evaluate(ref expr, ref result, ref m_Slv32w))
                                k = (int)Math.Floor(result);
                        }
                        sVar = var;

                        j = 0;
                        do
                        {
                            if (k > 0)
                                var = sVar + (j + 1).ToString();
                            else
                                var = sVar;

                            //ricerca del valore alla lista valori passati esternamente per quella variabile
                            for (int m = 0; m < vdcount; m++)
                            {
                                // Linear search over the first vdcount entries, where the first
                                // exact, case-sensitive match wins. var has been upper-cased by
                                // ReadCommand, so only upper-case names in vdarray can match.
                                if (var == vdarray[m].Name)
                                {
                                    jmpval = vdarray[m].Value;
                                    break;
                                }
                            }

                            //aggiunge il valore alla lista delle variabili
                            m_Slv32w.SetVariable(var, jmpval);
                            j++;
                        } while (j < k);
                    }
                }
                else if (k == 2)
                {
                    //ottiene la stringa dell'espressione
                    if (Evaluate(ref cmdLine[3], ref jmpval, ref m_Slv32w) == true)
                    {
                        //ottiene il nome della variabile
                        var = cmdLine[2];
                        //aggiunge il valore alla lista delle variabili
                        m_Slv32w.SetVariable(var, jmpval);
                    }
                }
                else if (k == 3)
                {   //MOVETO
                    // MOVETO needs both coordinates to solve before the pen moves. XP is written
                    // as soon as x solves, so if y then fails, XP has changed but the pen has not.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            _xold = XP;
                            _yold = YP;
                        }
                    }
                }
                else if (k == 4)
                {   //MOVEREL
                    // MOVEREL adds the offsets to the pen: from (10,5), MOVEREL 3,-2 moves it to
                    // (13,3).
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            _xold += XP;
                            _yold += YP;
                        }
                    }
                }
                else if (k == 5)
                {   //LINETO
                    // LINETO draws from the pen to (XP, YP) with the current type and width, then
                    // moves the pen there, so consecutive LINETO rows form a connected polyline.
                    // CreateLine is not given LineColor.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, XP, YP, "0", true, LineType, LineWeight, 0, "");
                            _xold = XP;
                            _yold = YP;

                            // Debug redraw of the whole list, independent of the Draw argument; it
                            // uses Rect for the area and a fixed 2d argument.
                            if (m_isDebug)
                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                        }
                    }
                }
                else if (k == 6)
                {	//LINEREL
                    // LINEREL treats its values as offsets: from (13,3), LINEREL 0,4 draws to
                    // (13,7) and leaves the pen there.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            _xold = _xold + XP;
                            _yold = _yold + YP;

                            if (m_isDebug)
                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                        }
                    }
                }
                else if (k == 7)
                {	//ARCTO
                    // ARCTO reads the end point, the centre and a direction value, in that order,
                    // and all five must solve.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            if (Evaluate(ref cmdLine[4], ref XCP, ref m_Slv32w))
                            {
                                if (Evaluate(ref cmdLine[5], ref YCP, ref m_Slv32w))
                                {
                                    if (Evaluate(ref cmdLine[6], ref result, ref m_Slv32w))    //legge il seso di rotazione
                                    {
                                        // The direction is floored, and only 1 or -1 is accepted.
                                        // Any other value adds nothing and leaves the pen where it
                                        // was. The radius is computed from the pen and the centre,
                                        // with the coordinates passed as float.
                                        k = (int)Math.Floor(result);
                                        if (k == 1 || k == -1)
                                        {
                                            Raggio = Vector.Distance((float)_xold, (float)_yold, (float)XCP, (float)YCP, 0.01);
                                            // For 1 the entity gets the pen as its first point and
                                            // the end point as its second; for -1 the two are
                                            // swapped. In both cases the pen ends at (XP, YP).
                                            if (k == 1)
                                                m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold, _yold, XP, YP, XCP, YCP, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                                            else
                                                m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, XP, YP, _xold, _yold, XCP, YCP, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                                            _xold = XP;
                                            _yold = YP;

                                            if (m_isDebug)
                                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 8)
                {	//CIRCLE
                    // CIRCLE is centred on the pen and does not move it. With radius 5 at (0,0) it
                    // adds two half arcs, (5,0) to (-5,0) and (-5,0) to (5,0), both with centre
                    // (0,0).
                    if (Evaluate(ref cmdLine[2], ref Raggio, ref m_Slv32w) == true)
                    {
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold + Raggio, _yold, _xold - Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold - Raggio, _yold, _xold + Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);

                        if (m_isDebug)
                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                    }
                }
                else if (k == 9)
                {	//FILLED CIRCLE
                    // FCIRCLE adds the same two halves in the opposite order, with 0 in the slot
                    // where CIRCLE passes LineType, followed by a FILL_ID entity that carries only
                    // the centre and the radius.
                    if (Evaluate(ref cmdLine[2], ref Raggio, ref m_Slv32w) == true)
                    {
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold - Raggio, _yold, _xold + Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold + Raggio, _yold, _xold - Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.FILL_ID, 0f, 0f, 0f, 0f, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);

                        if (m_isDebug)
                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                    }
                }
                else if (k == 10)
                {	//RETTANGOLO
                    // RECTANGLE treats its values as width and height from the pen corner. Pen
                    // (2,1) with 4,3 gives corners (2,1), (6,1), (6,4) and (2,4), and negative
                    // values extend the other way. The pen is not moved.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold, _xold + XP, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold + YP, _xold, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold, _yold + YP, _xold, _yold, "0", true, LineType, LineWeight, 0, "");

                            if (m_isDebug)
                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                        }
                    }
                }
                else if (k == 11)
                {	//BOX
                    // BOX adds the same four edges with 0 in the type and width slots, then a
                    // BOX_ID entity spanning the two opposite corners in the current colour.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold, _xold + XP, _yold + YP, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold + YP, _xold, _yold + YP, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold, _yold + YP, _xold, _yold, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.AddEntity(TEntityTypeEnum.BOX_ID, _xold, _yold, _xold + XP, _yold + YP, 0f, 0f, 0f, null, "0", true, 0, 0, 0, LineColor, 0f);

                            if (m_isDebug)
                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                        }
                    }
                }
                else if (k == 12)
                {	//LINE STYLE
                    // The cast truncates toward zero before the range test, so 3.9 sets type 3.
                    // Values outside 0 to 4 are ignored, and the previous type stays.
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        if ((int)result >= 0 && (int)result <= 4)
                            LineType = (int)result;
                    }
                }
                else if (k == 13)
                {	//LINE COLOR
                    // Colours 0 to 10 are accepted in the same way. The colour reaches only the
                    // AddEntity calls (arcs, FILL, BOX, TRIANGLE), never CreateLine.
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        if ((int)result >= 0 && (int)result <= 10)
                            LineColor = (int)result;
                    }
                }
                else if (k == 14 && EntitiesOnly == false)
                { //TEXT
                    // TEXT is skipped when EntitiesOnly is set or the text parameter is empty. The
                    // third value must solve, but only the position and the text reach CreateText,
                    // and the text keeps the upper-case, space-free form ReadCommand gave it.
                    if (cmdLine[5].Length > 0)
                    {
                        if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[4], ref Raggio, ref m_Slv32w) == true)
                                {
                                    m_EntitiesList.CreateText(XP, YP, cmdLine[5], "0");
                                    if (m_isDebug)
                                        m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                }
                            }
                        }
                    }
                }
                else if (k == 15)//ATTRIBUTE
                {
                    // ATTRIB is added even when EntitiesOnly is set. Its name is parameter 4, and
                    // the final AddEntity argument is a fixed 3.5.
                    if (cmdLine[4].Length > 0)
                    {
                        if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                            {
                                m_EntitiesList.AddEntity(TEntityTypeEnum.ATTDEF_ID, XP, YP, 0f, 0f, 0f, 0, 0, cmdLine[4], "0", true, 0, 0, 0, 0, 0, 3.5d);
                                if (m_isDebug)
                                    m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                            }
                        }
                    }
                }
                else if (k == 16)
                { //DUPLICATE
                    // DUPLICATE reads, in order, the number of entities copied per round (len),
                    // the number of rounds (Lx), and the x and y offsets. XP receives the first
                    // three values, so each is floored into its own int before the next Evaluate
                    // overwrites it.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        len = (int)Math.Floor(XP);
                        if (Evaluate(ref cmdLine[3], ref XP, ref m_Slv32w) == true)
                        {
                            Lx = (int)Math.Floor(XP);
                            if (Evaluate(ref cmdLine[4], ref XP, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref YP, ref m_Slv32w) == true)
                                {
                                    //crea una copia temporanea della lista attuale
                                    lst = new TentitiesList();
                                    entity = m_EntitiesList.Last();
                                    // lst is filled by walking m_EntitiesList from its last
                                    // element to its first, so the first entries of lst come from
                                    // the end of the main list.
                                    for (int m = m_EntitiesList.Count() - 1; m >= 0; m--)
                                    {
                                        entity = m_EntitiesList.ElementAt(m);
                                        lst.AddEntity(entity, true);
                                    }

                                    // Each round shifts the first len entries of lst by (XP, YP)
                                    // and adds them to the main list, and the inner loop stops
                                    // early when lst runs out. With three entities, DUPLICATE
                                    // 2,1,10,0 adds the last two once more, moved 10 in x. If Lx
                                    // is zero or less, nothing is added.
                                    for (int n = 0; n < Lx; n++)
                                    {
                                        entity = lst.First();
                                        for (int m = 0; m < len; m++)
                                        {
                                            entity.X1 += XP;
                                            entity.Y1 += YP;
                                            entity.X2 += XP;
                                            entity.Y2 += YP;
                                            entity.Xc += XP;
                                            entity.Yc += YP;
                                            m_EntitiesList.AddEntity(entity, true);

                                            if (m_isDebug)
                                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);

                                            if (m + 1 >= lst.Count())
                                                break;
                                            entity = lst.ElementAt(m + 1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 33 && EntitiesOnly == false)
                {	//LDIM - LINEAR QUOTE
                    // LDIM draws a dimension for the segment from (XP, YP) to (X2P, Y2P).
                    // Parameter 6 chooses the side (1 left, 2 above, 3 right, 4 below). Parameter
                    // 7 gives how many size steps away from the drawing the dimension line sits.
                    // Parameter 8 names a variable that must already exist.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref result, ref m_Slv32w) == true)
                                    {
                                        //ascertain text justification
                                        k = (int)result;
                                        // distance of the quote line
                                        if (Evaluate(ref cmdLine[7], ref jmpval, ref m_Slv32w) == true)
                                        {
                                            disp = (int)jmpval;
                                            // A return of 1 from GetVariable is required before
                                            // anything is drawn. quoteval is not used afterwards,
                                            // and the label written is the name text cmdLine[8].
                                            if (m_Slv32w.GetVariable(cmdLine[8], ref quoteval) == 1)
                                            {
                                                //calcolo delle estensioni del disegno
                                                xmin = m_EntitiesList.xmin;
                                                ymin = m_EntitiesList.ymin;
                                                xmax = m_EntitiesList.xmax;
                                                ymax = m_EntitiesList.ymax;
                                                // Sizes come from the current extents of everything
                                                // added so far, so the dimension is placed outside
                                                // the whole drawing. Extents 0..200 by 0..100 give
                                                // size 20. With disp 1 the line is 20 beyond the
                                                // edge, mx = 6.67 and my = 3.33 set the tick and
                                                // text spacing, and a one-letter label gets width
                                                // num = 3.33.
                                                sizx = Math.Abs(xmax - xmin);
                                                sizy = Math.Abs(ymax - ymin);
                                                if (sizx > sizy)
                                                    size = sizx / 10;
                                                else
                                                    size = sizy / 10;

                                                // offset arrow
                                                result = size * disp;
                                                mx = size / 3;
                                                my = mx / 2;
                                                num = my * cmdLine[8].Length;	// text length
                                                den = my; // offset from arrow

                                                // text justification
                                                xm = 0;
                                                ym = 0;
                                                // k chooses the side. For any value other than 1 to
                                                // 4, no lines are added and the label goes to (0,0),
                                                // since xm and ym were just reset.
                                                switch (k)
                                                {
                                                    case 1:  // sinistra
                                                        // Left: a vertical dimension line at LstLineX,
                                                        // result units left of xmin, with horizontal
                                                        // extension lines from the two points and a
                                                        // 45-degree tick of half-size den at each end. The
                                                        // label ends my before the line and is vertically
                                                        // centred. With the numbers above, LstLineX = -20
                                                        // and the label x = -26.67.
                                                        LstLineX = xmin - result;
                                                        xm = LstLineX - num - my;
                                                        ym = (YP + Y2P) / 2d - mx / 2d;
                                                        
                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, LstLineX, YP, "0", false, 0, 0d, 0, "");                                        
                                                        m_EntitiesList.CreateLine(X2P, Y2P, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX, YP, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, YP - den, LstLineX + den, YP + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, Y2P - den, LstLineX + den, Y2P + den, "0", false, 0, 0d, 0, "");
                                                        if (m_isDebug)                                                        
                                                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                                        break;

                                                    case 2: // sopra
                                                        // Above: a horizontal dimension line at ymax +
                                                        // result with vertical extension lines. The label is
                                                        // centred on the segment's x midpoint by subtracting
                                                        // half of num, and is placed my above the line.
                                                        LstLineY = ymax + result;
                                                        xm = (XP + X2P) / 2d - num / 2d;
                                                        ym = LstLineY + my; // parte dall'estremita` della freccia piu` la dimensione della freccia
                                                        
                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, XP, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP, LstLineY, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP - den, LstLineY - den, XP + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P - den, LstLineY - den, X2P + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        if (m_isDebug)
                                                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                                        break;

                                                    case 3: // destra
                                                        // Right mirrors left: the line is at xmax + result,
                                                        // and the label starts my to its right.
                                                        LstLineX = xmax + result;
                                                        xm = LstLineX + my; // parte dall'estremita` della freccia piu` la dimensione della freccia
                                                        ym = (YP + Y2P) / 2d - mx / 2d;
                                                        
                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, LstLineX, YP, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX, YP, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, YP - den, LstLineX + den, YP + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, Y2P - den, LstLineX + den, Y2P + den, "0", false, 0, 0d, 0, "");
                                                        if (m_isDebug)
                                                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                                        break;

                                                    case 4: // sotto
                                                        // Below: the line is at ymin - result, and the label
                                                        // is again placed my above that line, between the
                                                        // line and the drawing.
                                                        LstLineY = ymin - result;
                                                        xm = (XP + X2P) / 2d - num / 2d;
                                                        ym = LstLineY + my; // parte dall'estremita` della freccia piu` la dimensione della freccia
                                                        
                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, XP, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP, LstLineY, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP - den, LstLineY - den, XP + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P - den, LstLineY - den, X2P + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        if (m_isDebug)
                                                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                                        break;
                                                }                                                
                                                //disegno del testo
                                                m_EntitiesList.CreateText(xm, ym, cmdLine[8], "0");
                                                if (m_isDebug)
                                                    m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 34 && EntitiesOnly == false)
                {	//RDIM - ANGULAR QUOTE
                    // RDIM draws one line from (XP, YP) to (X2P, Y2P), an arrowhead at the second
                    // point, and its label at the midpoint. Like LDIM, it needs the name in
                    // parameter 6 to exist as a variable, and the head size mx comes from the
                    // drawing extents.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {                                    
                                    if (m_Slv32w.GetVariable(cmdLine[6], ref quoteval) == 1)
                                    {
                                        //calcolo delle estensioni del disegno
                                        xmin = m_EntitiesList.xmin;
                                        ymin = m_EntitiesList.ymin;
                                        xmax = m_EntitiesList.xmax;
                                        ymax = m_EntitiesList.ymax;
                                        sizx = Math.Abs(xmax - xmin);
                                        sizy = Math.Abs(ymax - ymin);
                                        if (sizx > sizy)
                                            size = sizx / 10;
                                        else
                                            size = sizy / 10;

                                        // offset arrow                        
                                        mx = size / 3;
                                        my = mx / 2;
                                        num = my * cmdLine[6].Length;	// text length
                                        den = my; // offset from arrow
                                        
                                        m_EntitiesList.CreateLine(XP, YP, X2P,Y2P, "0", false, 0, 0d, 0, "");
                                        // The vector is built with MakeVector(X2P, Y2P, XP, YP),
                                        // given length mx, and turned by 15 and then by -30. After
                                        // each turn GetVertex gives a stroke end, and each stroke
                                        // is drawn from (X2P, Y2P).
                                        vect.MakeVector(X2P, Y2P, XP, YP);
                                        vect.V = mx;
                                        vect.Rotate(15d);
                                        vect.GetVertex(ref xm, ref ym);                                        
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");
                                        vect.Rotate(-30d);
                                        vect.GetVertex(ref xm, ref ym);                                        
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");

                                        xm = (XP + X2P) / 2d;
                                        ym = (YP + Y2P) / 2d;                                        
                                        m_EntitiesList.CreateText(xm, ym, cmdLine[6], "0");
                                        if (m_isDebug)
                                            m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 18)
                { //IF
                    // IF splits its condition at the comparison operator. Two-character operators
                    // are tried first so that A>=B is not cut at '=' or '>'; the order is <> or
                    // ><, then >=, <=, =, > and <. Each side is bracket-expanded and solved
                    // separately, and EndLoop here means the condition is true. If either side
                    // fails, or no operator is present, the condition counts as false.
                    string s1 = cmdLine[2];
                    sVar = s1;
                    EndLoop = false;
                    int k1 = sVar.IndexOf("<>");
                    int k2 = sVar.IndexOf("><");
                    if (k1 != -1 || k2 != -1)
                    {
                        // kn is the operator position, and the right-hand side starts two
                        // characters after it.
                        int kn = (k1 != -1) ? k1 : k2;
                        s1 = sVar.Substring(kn + 2, sVar.Length - kn - 2);
                        sVar = sVar.Substring(0, kn);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf(">=") != -1)
                    {
                        int k3 = sVar.IndexOf(">=");
                        s1 = sVar.Substring(k3 + 2, sVar.Length - k3 - 2);
                        sVar = sVar.Substring(0, k3);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("<=") != -1)
                    {
                        int k4 = sVar.IndexOf("<=");
                        s1 = sVar.Substring(k4 + 2, sVar.Length - k4 - 2);
                        sVar = sVar.Substring(0, k4);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("=") != -1)
                    {
                        int k5 = sVar.IndexOf("=");
                        s1 = sVar.Substring(k5 + 1, sVar.Length - k5 - 1);
                        sVar = sVar.Substring(0, k5);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf(">") != -1)
                    {
                        // IF W>10 with W = 12 reaches this branch, since no two-character operator
                        // or '=' is present. It splits into W and 10 and sets EndLoop because 12 >
                        // 10.
                        int k6 = sVar.IndexOf(">");
                        s1 = sVar.Substring(k6 + 1, sVar.Length - k6 - 1);
                        sVar = sVar.Substring(0, k6);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("<") != -1)
                    {
                        int k7 = sVar.IndexOf("<");
                        s1 = sVar.Substring(k7 + 1, sVar.Length - k7 - 1);
                        sVar = sVar.Substring(0, k7);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }

                    // When the condition is false, rows are skipped to the ELSE or the ENDIF at
                    // this nesting level. The for-increment then resumes after that row, so an
                    // ELSE branch runs and an ENDIF is passed over.
                    if (EndLoop == false)
                    {
                        //trova ELSE oppure ENDIF
                        j = 1;
                        // Scanning starts on the row after the IF at depth 1. A false IF on the
                        // very last row leaves the main loop through the break below, and the
                        // steps after the loop still run.
                        i++;
                        cmdLine = null;
                        if (i >= components.Count())
                            break;
                        cmdLine = ReadCommand(components[i]);
                        while (j > 0 && cmdLine != null)
                        {
                            k = int.Parse(cmdLine[0]);
                            // A nested IF raises the depth so that its own ELSE and ENDIF are
                            // passed over. An ELSE counts only at depth 1, and i is left on the
                            // row where scanning stopped.
                            if (k == 18)    //IF
                                j++;
                            if (j == 1 && k == 19)    //ELSE
                            {
                                j--;
                                break;
                            }
                            if (k == 20)   //ENDIF
                            {
                                j--;
                                if (j == 0)
                                    break;
                            }
                            //alla fine ripete il ciclo successivo
                            if (components.Count() == i - 1)
                                break;
                            i++;
                            cmdLine = ReadCommand(components[i]);
                        }
                    }
                }
                else if (k == 21)
                { //REPEAT
                    // REPEAT records its own row in sidx and the count in residui. ENDREPEAT jumps
                    // back to sidx, and the for increment resumes on the first body row, so the
                    // count is not solved again. Both are single variables, so a REPEAT inside
                    // another one replaces the outer row and count.
                    sidx = i;
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        residui = (int)Math.Floor(result);
                        // A count below 1 skips the body. The scan starts on the REPEAT row itself
                        // and stops on the first ENDREPEAT without counting nesting, and the for
                        // increment then moves past that row.
                        if (residui <= 0)
                        {
                            //passa alla dichiarazione ENDREPEAT oppure ad un'altra dichiarazione REPEAT
                            cmdLine = ReadCommand(components[i]);
                            while (cmdLine != null)
                            {
                                k = int.Parse(cmdLine[0]);
                                if (k == 22)  //ENDREPEAT
                                    break;
                                i++;
                                if (i >= components.Count())
                                    break;
                                cmdLine = ReadCommand(components[i]);
                            }
                        }
                    }
                }
                else if (k == 22)
                {
                    // REPEAT 3 runs the body, then ENDREPEAT lowers residui to 2 and jumps back,
                    // then to 1 and back, then to 0 and falls through, so the body runs three
                    // times. If the count did not solve, residui keeps its earlier value.
                    residui--;
                    if (residui > 0)
                        i = sidx;
                }
                else if (k == 23)
                { //INSERT
                    // INSERT drops everything from the first '.' of the name and appends .PRM, so
                    // INSERT part.dxf opens PART.PRM (the name is already upper case). A dot
                    // earlier in a path is also a cut point.
                    var = cmdLine[2];
                    var = TruncateString(var, '.');
                    var = var + ".PRM";
                    //acquisisce le variabili definite e le inserisce nell'array da passare
                    vd = null;
                    // Every variable currently in the solver is copied into vd, so VAR rows in the
                    // inserted file pick up same-named values from here. Whatever the inserted
                    // file sets stays in its own solver and does not come back.
                    len = m_Slv32w.GetVarNumber();
                    if (len > 0)
                    {
                        vd = new PRM_VAR_DATA[len];
                        for (j = 0; j < len; j++)
                        {
                            string name = "                                                                                                    ";    // (char) (32) -> space
                            m_Slv32w.GetVariable(j, ref name, ref jmpval);
                            vd[j] = new PRM_VAR_DATA(name, jmpval);
                        }
                    }

                    // The recursive call uses this same object, with Draw and Reset false and
                    // origin (0,0). The nested file's entities are therefore appended to
                    // m_EntitiesList without extra translation or drawing, and the returned list
                    // is ignored because it is this same list. The nested call's empty-list check
                    // looks at the whole shared list.
                    ReadPRM(var, ref graphics, Rect, false, EntitiesOnly,  ref vd, len,  0f, 0f, false, ref _sd, ShowErrorMessage, workingDir);
                }
                else if (k == 19)
                {	//ELSE
                    // ELSE is reached only when the IF branch ran up to it. Everything up to the
                    // matching ENDIF is then skipped with the same depth count, starting from the
                    // ELSE row itself, and the for increment resumes after the ENDIF.
                    j = 1;
                    cmdLine = ReadCommand(components[i]);
                    while (j > 0 && cmdLine != null)
                    {
                        k = int.Parse(cmdLine[0]);
                        if (k == 18)  //IF
                            j++;
                        if (k == 20)  //ENDIF
                        {
                            j--;
                            if (j == 0)
                                break;
                        }

                        //alla fine ripete il ciclo successivo
                        if (components.Count() == i - 1)
                            break;
                        i++;
                        cmdLine = ReadCommand(components[i]);
                    }
                }
                else if (k == 20)
                { //ENDIF 
                }
                else if (k == 24)
                {   //WHILE
                    // WHILE stores the row before itself. When the condition is true that row
                    // becomes loopx, and ENDWHILE sets i to it, so the for increment lands back on
                    // this WHILE and the condition is solved again. For a WHILE on row 10, loopx
                    // is 9, ENDWHILE sets i to 9, and the next row run is 10.
                    endx = i - 1;

                    sVar = cmdLine[2];
                    EndLoop = false;
                    // All operator positions are found up front and tested in the same priority as
                    // IF; the branches below only split the text and compare.
                    int k1 = sVar.IndexOf("<>");
                    int k2 = sVar.IndexOf("><");
                    int k3 = sVar.IndexOf(">=");
                    int k4 = sVar.IndexOf("<=");
                    int k5 = sVar.IndexOf("=");
                    int k6 = sVar.IndexOf(">");
                    int k7 = sVar.IndexOf("<");
                    if (k1 != -1 || k2 != -1)
                    {
                        int kn = (k1 != -1) ? k1 : k2;
                        string s1 = sVar.Substring(kn + 2, sVar.Length - kn - 2);
                        sVar = sVar.Substring(0, kn);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k3 != -1)
                    {
                        string s1 = sVar.Substring(k3 + 2, sVar.Length - k3 - 2);
                        sVar = sVar.Substring(0, k3);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k4 != -1)
                    {
                        string s1 = sVar.Substring(k4 + 2, sVar.Length - k4 - 2);
                        sVar = sVar.Substring(0, k4);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k5 != -1)
                    {
                        string s1 = sVar.Substring(k5 + 1, sVar.Length - k5 - 1);
                        sVar = sVar.Substring(0, k5);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k6 != -1)
                    {
                        string s1 = sVar.Substring(k6 + 1, sVar.Length - k6 - 1);
                        sVar = sVar.Substring(0, k6);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k7 != -1)
                    {
                        string s1 = sVar.Substring(k7 + 1, sVar.Length - k7 - 1);
                        sVar = sVar.Substring(0, k7);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }

                    // A true condition lets the body run. A false one scans to ENDWHILE, and the
                    // loop is left. loopx is one variable, so it holds the row of whichever WHILE
                    // last tested true.
                    if (EndLoop == true)
                    {
                        loopx = endx;
                    }
                    else
                    {
                        //cerca la fine del whileloop
                        cmdLine = ReadCommand(components[i]);
                        while (cmdLine != null)
                        {
                            k = int.Parse(cmdLine[0]);
                            if (k == 25)  //fine while - ENDWHILE
                                break;
                            // The pre-increment advances and then reads, so each row after WHILE
                            // is checked once and i stays on ENDWHILE. The scan stops on the
                            // first ENDWHILE, with no nesting count.
                            cmdLine = ReadCommand(components[++i]);
                        }
                    }
                }
                else if (k == 25)//ENDWHILE - ritorna all'inizio del ciclo
                {
                    // ENDWHILE always jumps. It is executed only when a running body reaches it,
                    // because a false WHILE leaves i on the ENDWHILE and the for increment passes
                    // it.
                    i = loopx;
                }
                else if (k == 29)
                {	//TRIANGOLO 
                    // TRIANGLE takes three vertices. It adds the three edges with type and width 0
                    // and a TRIANGLE_ID entity carrying all three points in the current colour.
                    // The pen is neither used nor moved.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref Xc, ref m_Slv32w) == true)
                                    {
                                        if (Evaluate(ref cmdLine[7], ref Yc, ref m_Slv32w) == true)
                                        {
                                            m_EntitiesList.CreateLine(XP, YP, X2P, Y2P, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.CreateLine(X2P, Y2P, Xc, Yc, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.CreateLine(Xc, Yc, XP, YP, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.AddEntity(TEntityTypeEnum.TRIANGLE_ID, XP, YP, X2P, Y2P, Xc, Yc, 0d, null, "0", true, 0, 0, 0, LineColor, 0);

                                            if (m_isDebug)
                                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 30)
                { //LINEWIDTH
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        // The width is taken as given, with no range check. It applies to later
                        // LINETO, LINEREL, RECTANGLE, ARCTO, CIRCLE and FCIRCLE entities.
                        LineWeight = XP;
                    }
                }
                else if (k == 31)
                {	//GETCURSOR
                    // GETCURSOR copies the pen into two named variables. GETCURSOR PX,PY after
                    // MOVETO 4,7 sets PX = 4 and PY = 7, so later expressions can build on the pen
                    // position.
                    m_Slv32w.SetVariable(cmdLine[2], _xold);
                    m_Slv32w.SetVariable(cmdLine[3], _yold);
                }
                else if (k == 32)
                { //ELLIPSE
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref Xc, ref m_Slv32w) == true)
                                    {
                                        if (Evaluate(ref cmdLine[7], ref Yc, ref m_Slv32w) == true)
                                        {
                                            // Of the six values, the third, fifth and sixth are
                                            // floored to int. CreateEllipse also receives the pen
                                            // position, which does not move.
                                            X2O = (int)Math.Floor(X2P);
                                            Y2O = (int)Math.Floor(Xc);
                                            disp = (int)Math.Floor(Yc);
                                            m_EntitiesList.CreateEllipse(XP, YP, X2O, Y2P, _xold, _yold, Y2O, disp, "0");
                                            if (m_isDebug)
                                                m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An empty result is cleared and, when requested, replaced by a PRM ERROR text at the
            // origin. That text makes the list non-empty for the drawing step below.
            if (m_EntitiesList.EnumEntities() == 0)
            {
                m_EntitiesList.Clear();

                // disegno la scritta se la geometria non ha entita
                if (ShowErrorMessage)
                {
                    // The error text goes in at (0,0) with the same layer argument "0" used for
                    // all other entities.
                    m_EntitiesList.CreateText(0d, 0d, "PRM ERROR", "0");
                    if (m_isDebug)
                        m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                }
            }
            if (m_EntitiesList.EnumEntities() > 0)
            {
                if (Draw == true)
                {
                    // static_scaling_enabled
                    if (!_sd.Equals(null))
                    {
                        // With scaling data, the list takes its pixel size, origin and limits from
                        // _sd. Otherwise it is moved to the origin and fitted to Rect by
                        // AutoScale.
                        m_EntitiesList.Translate(xorig, yorig, "", false);
                        m_EntitiesList.pixel = _sd.pixel;
                        m_EntitiesList.x0 = _sd.x0;
                        m_EntitiesList.y0 = _sd.y0;
                        m_EntitiesList.xlim = _sd.xlim;
                        m_EntitiesList.ylim = _sd.ylim;
                    }
                    else
                    {
                        m_EntitiesList.Translate(xorig, yorig, "", false);
                        m_EntitiesList.MoveToOrigin(true, 0);
                        m_EntitiesList.AutoScale(Rect, 100);
                    }

                    // Drawn into Rect only when Draw is true; either way the list has already been
                    // translated by (xorig, yorig).
                    m_EntitiesList.Draw(ref graphics, Rect.X, Rect.Y, Rect.Width, Rect.Height, 2d, false, 1, false, false);
                }
                else
                {
                    // Without drawing, the translation is still applied, so the returned
                    // coordinates include the requested origin.
                    m_EntitiesList.Translate(xorig, yorig, "", false);
                }
            }

            // The solver is released and the instance's own list is returned, the same object that
            // later calls on this instance will modify.
            m_Slv32w.Dispose();
            return m_EntitiesList;
        }

        /// <summary>
        /// Reads a prm file specified and returns the geometry in vector form
        /// </summary>
        public TentitiesList ReadPRMWpf(string in_FileName, string workingDir, ref Geometry.UI.gmUI.GeometryVisualizer graphics, double param_width)
        {
            // GetVarList first reads the file's own VAR defaults. The full overload then runs with
            // Draw, Reset and ShowErrorMessage on and EntitiesOnly off, so those defaults come
            // back in as overrides and the visualizer shows a list rebuilt from empty.
            SCALING_DATA sd = new SCALING_DATA();
            PRM_VAR_DATA[] vdArray = null;
            int vdCount = GetVarList(in_FileName, ref vdArray, workingDir);
            return ReadPRMWpf(in_FileName, ref graphics, true, false, ref vdArray, vdCount,
                true, ref sd, true, workingDir, param_width);
        }

        /// <summary>
        /// Reads a prm file specified and returns the geometry in vector form
        /// </summary>
        public TentitiesList ReadPRMWpf(string in_FileName,  ref Geometry.UI.gmUI.GeometryVisualizer graphics, bool Draw, bool EntitiesOnly,
            ref PRM_VAR_DATA[] vdarray, int vdcount, bool Reset, ref SCALING_DATA _sd, bool ShowErrorMessage,
            string workingDir, double param_width)
        {
            // Same interpreter as ReadPRM, with the output going to a GeometryVisualizer. The
            // visualizer is cleared on entry, there is no translation, scaling or debug drawing,
            // and LineWeight starts at param_width instead of 0. Nested INSERT calls clear the
            // visualizer as well, which happens before anything is drawn, because drawing only
            // takes place at the end of a call with Draw true.
            graphics.Clear();

            string var;
            string sVar = "";
            double num, den, result = 0d, jmpval = 0d,
                XP, YP, X2P = 0d, Y2P = 0d, XCP = 0d, YCP = 0d, Xc = 0d, Yc = 0d, Raggio = 0d,
                LineWeight = param_width, LstLineX, LstLineY, quoteval = 0d,
                xmin, ymin, xmax, ymax, size, sizx, sizy, mx, my, xm, ym;
            int len, j, k, disp, X2O, Y2O, Lx, LineType, LineColor;
            int residui = 0;
            double _xold = 0f;
            double _yold = 0f;
            int sidx = 0;
            int endx = 0;
            int loopx = 0;
            bool EndLoop;
            TEntity entity;
            TentitiesList lst;
            PRM_VAR_DATA[] vd;
            Vector vect = new Vector();
            xm = 0d;
            ym = 0d;
            solver32w.ManagedSolver32 m_Slv32w = new solver32w.ManagedSolver32();

            // Reset false keeps earlier entities, which the nested INSERT call relies on to append
            // its geometry.
            if (Reset == true && m_EntitiesList != null)
                m_EntitiesList.Clear();

            string[] components = Common.SafeReadAllLines(in_FileName, workingDir);
            // An unreadable file returns the cleared list, and the visualizer stays cleared.
            if (components == null)
            {
                m_EntitiesList.Clear();
                return m_EntitiesList;
            }
            XP = 0f;     //ascissa punto geometria 
            YP = 0f;		//ordinata punto geometria
            LineType = 0;
            LineColor = 0;
            disp = 0;
            // Same row dispatch as ReadPRM: the row index doubles as the program counter for the
            // IF, ELSE, REPEAT and WHILE jumps, and each row is re-parsed every time it is
            // visited.
            for (int i = 0; i < components.Count(); i++)
            {
                string[] cmdLine = ReadCommand(components[i]);
                //ottiene il comando
                k = int.Parse(cmdLine[0]);
                //ottiene il n di parametri per quel comando
                j = int.Parse(cmdLine[1]);
                // With VAR P[2] = 0 and vdarray holding P2 = 7, this stores P1 = 0 and P2 = 7,
                // because the lookup is made by the exact numbered name.
                if (k == 1)
                {
                    //ottiene la stringa dell'espressione
                    if (Evaluate(ref cmdLine[3], ref jmpval, ref m_Slv32w) == true)
                    {
                        //ottiene il nome x della variabile (e la relativa dimensione array nel caso sia indicata tra le [] )
                        var = cmdLine[2];
                        k = 0;
                        //verifica se è indicata nome[dim]
                        int sPos = var.IndexOf('[');
                        int fPos = var.IndexOf(']');
                        if (sPos != -1 && fPos != -1)
                        {
                            // The text strictly between the brackets; for P[N] the size expression
                            // is N, solved with the variables declared so far.
                            string expr = var.Substring(sPos + 1, var.Length - sPos - (var.Length - fPos) - 1);
                            var = var.Substring(0, sPos);
                            if (Evaluate(ref expr, ref result, ref m_Slv32w))
                                k = (int)Math.Floor(result);
                        }
                        sVar = var;

                        j = 0;
                        do
                        {
                            if (k > 0)
                                var = sVar + (j + 1).ToString();
                            else
                                var = sVar;

                            //ricerca del valore alla lista valori passati esternamente per quella variabile
                            for (int m = 0; m < vdcount; m++)
                            {
                                if (var == vdarray[m].Name)
                                {
                                    jmpval = vdarray[m].Value;
                                    break;
                                }
                            }

                            //aggiunge il valore alla lista delle variabili
                            m_Slv32w.SetVariable(var, jmpval);
                            j++;
                        } while (j < k);
                    }
                }
                else if (k == 2)
                {
                    //ottiene la stringa dell'espressione
                    if (Evaluate(ref cmdLine[3], ref jmpval, ref m_Slv32w) == true)
                    {
                        //ottiene il nome della variabile
                        var = cmdLine[2];
                        //aggiunge il valore alla lista delle variabili
                        m_Slv32w.SetVariable(var, jmpval);
                    }
                }
                else if (k == 3)
                {   //MOVETO
                    // The pen moves only when both coordinates solve; a partial failure still
                    // leaves XP holding the x value.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            _xold = XP;
                            _yold = YP;
                        }
                    }
                }
                else if (k == 4)
                {   //MOVEREL
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            _xold += XP;
                            _yold += YP;
                        }
                    }
                }
                else if (k == 5)
                {   //LINETO
                    // LineWeight here begins at param_width, so with param_width 0.5 a LINETO
                    // before any LINEWIDTH row is drawn at width 0.5.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, XP, YP, "0", true, LineType, LineWeight, 0, "");
                            _xold = XP;
                            _yold = YP;
                        }
                    }
                }
                else if (k == 6)
                {	//LINEREL
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            // With the pen at (1,1), LINEREL -1,2 draws to (0,3), which becomes
                            // the new pen.
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            _xold = _xold + XP;
                            _yold = _yold + YP;
                        }
                    }
                }
                else if (k == 7)
                {	//ARCTO
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w))
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w))
                        {
                            if (Evaluate(ref cmdLine[4], ref XCP, ref m_Slv32w))
                            {
                                if (Evaluate(ref cmdLine[5], ref YCP, ref m_Slv32w))
                                {
                                    if (Evaluate(ref cmdLine[6], ref result, ref m_Slv32w))    //legge il seso di rotazione
                                    {
                                        // Flooring means values in [1,2) count as 1 and values in
                                        // [-1,0) count as -1; 0.9 floors to 0 and adds no arc.
                                        k = (int)Math.Floor(result);
                                        if (k == 1 || k == -1)
                                        {
                                            Raggio = Vector.Distance((float)_xold, (float)_yold, (float)XCP, (float)YCP, 0.01);
                                            if (k == 1)
                                                m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold, _yold, XP, YP, XCP, YCP, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                                            else
                                                m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, XP, YP, _xold, _yold, XCP, YCP, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                                            _xold = XP;
                                            _yold = YP;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 8)
                {	//CIRCLE
                    if (Evaluate(ref cmdLine[2], ref Raggio, ref m_Slv32w) == true)
                    {
                        // The two halves meet at (x + r, y) and (x - r, y) around the pen, which
                        // stays where it was.
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold + Raggio, _yold, _xold - Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold - Raggio, _yold, _xold + Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, LineType, LineColor, LineWeight);
                    }
                }
                else if (k == 9)
                {	//FILLED CIRCLE
                    if (Evaluate(ref cmdLine[2], ref Raggio, ref m_Slv32w) == true)
                    {
                        // The fill entity is added after both arcs and carries the centre and
                        // radius, with zeros for its first four coordinates.
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold - Raggio, _yold, _xold + Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.ARC_ID, _xold + Raggio, _yold, _xold - Raggio, _yold, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);
                        m_EntitiesList.AddEntity(TEntityTypeEnum.FILL_ID, 0f, 0f, 0f, 0f, _xold, _yold, Raggio, null, "0", true, 0, 0, 0, LineColor, LineWeight);                        
                    }
                }
                else if (k == 10)
                {	//RETTANGOLO
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            // Corners in order: (x,y), (x+w,y), (x+w,y+h), (x,y+h), and back to
                            // the start, where w and h are the two values.
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold, _xold + XP, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold + YP, _xold, _yold + YP, "0", true, LineType, LineWeight, 0, "");
                            m_EntitiesList.CreateLine(_xold, _yold + YP, _xold, _yold, "0", true, LineType, LineWeight, 0, "");
                        }
                    }
                }
                else if (k == 11)
                {	//BOX
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            m_EntitiesList.CreateLine(_xold, _yold, _xold + XP, _yold, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold, _xold + XP, _yold + YP, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold + XP, _yold + YP, _xold, _yold + YP, "0", true, 0, 0d, 0, "");
                            m_EntitiesList.CreateLine(_xold, _yold + YP, _xold, _yold, "0", true, 0, 0d, 0, "");
                            // BOX_ID is added after the four edges, so it follows them in the
                            // list.
                            m_EntitiesList.AddEntity(TEntityTypeEnum.BOX_ID, _xold, _yold, _xold + XP, _yold + YP, 0f, 0f, 0f, null, "0", true, 0, 0, 0, LineColor, 0f);
                        }
                    }
                }
                else if (k == 12)
                {	//LINE STYLE
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        // -0.5 casts to 0 and is accepted as type 0; 4.5 casts to 4 and is
                        // accepted too.
                        if ((int)result >= 0 && (int)result <= 4)
                            LineType = (int)result;
                    }
                }
                else if (k == 13)
                {	//LINE COLOR
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        if ((int)result >= 0 && (int)result <= 10)
                            LineColor = (int)result;
                    }
                }
                else if (k == 14 && EntitiesOnly == false)
                { //TEXT
                    // The third value must solve for the text to be added, although CreateText
                    // receives only the position and the text.
                    if (cmdLine[5].Length > 0)
                    {
                        if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[4], ref Raggio, ref m_Slv32w) == true)
                                {
                                    m_EntitiesList.CreateText(XP, YP, cmdLine[5], "0");
                                }
                            }
                        }
                    }
                }
                else if (k == 15)//ATTRIBUTE
                {
                    if (cmdLine[4].Length > 0)
                    {
                        if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                            {
                                // The attribute uses the fixed 3.5 final argument and is added
                                // regardless of EntitiesOnly.
                                m_EntitiesList.AddEntity(TEntityTypeEnum.ATTDEF_ID, XP, YP, 0f, 0f, 0f, 0, 0, cmdLine[4], "0", true, 0, 0, 0, 0, 0, 3.5d);
                            }
                        }
                    }
                }
                else if (k == 16)
                { //DUPLICATE
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        // DUPLICATE 1,3,5,5 with a single entity in the list makes three rounds.
                        // Each round adds (5,5) to the coordinates of the entity taken from lst
                        // and adds it to the main list.
                        len = (int)Math.Floor(XP);
                        if (Evaluate(ref cmdLine[3], ref XP, ref m_Slv32w) == true)
                        {
                            Lx = (int)Math.Floor(XP);
                            if (Evaluate(ref cmdLine[4], ref XP, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref YP, ref m_Slv32w) == true)
                                {
                                    //crea una copia temporanea della lista attuale
                                    lst = new TentitiesList();
                                    entity = m_EntitiesList.Last();
                                    // lst receives the main list's elements from the last to the
                                    // first, so lst.First() comes from the end of the main list.
                                    for (int m = m_EntitiesList.Count() - 1; m >= 0; m--)
                                    {
                                        entity = m_EntitiesList.ElementAt(m);
                                        lst.AddEntity(entity, true);
                                    }

                                    for (int n = 0; n < Lx; n++)
                                    {
                                        entity = lst.First();
                                        for (int m = 0; m < len; m++)
                                        {
                                            entity.X1 += XP;
                                            entity.Y1 += YP;
                                            entity.X2 += XP;
                                            entity.Y2 += YP;
                                            entity.Xc += XP;
                                            entity.Yc += YP;
                                            m_EntitiesList.AddEntity(entity, true);

                                            if (m + 1 >= lst.Count())
                                                break;
                                            entity = lst.ElementAt(m + 1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 33 && EntitiesOnly == false)
                {	//LDIM - LINEAR QUOTE
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref result, ref m_Slv32w) == true)
                                    {
                                        //ascertain text justification
                                        k = (int)result;
                                        // distance of the quote line
                                        if (Evaluate(ref cmdLine[7], ref jmpval, ref m_Slv32w) == true)
                                        {
                                            disp = (int)jmpval;
                                            // A missing variable name stops the dimension, and
                                            // nothing at all is added.
                                            if (m_Slv32w.GetVariable(cmdLine[8], ref quoteval) == 1)
                                            {
                                                //calcolo delle estensioni del disegno
                                                xmin = m_EntitiesList.xmin;
                                                ymin = m_EntitiesList.ymin;
                                                xmax = m_EntitiesList.xmax;
                                                ymax = m_EntitiesList.ymax;
                                                sizx = Math.Abs(xmax - xmin);
                                                sizy = Math.Abs(ymax - ymin);
                                                // size is a tenth of the larger extent: extents 50
                                                // wide and 80 tall give 8. With disp 2 the dimension
                                                // line is 16 beyond the edge, mx is 2.67, and the
                                                // tick half-size my is 1.33.
                                                if (sizx > sizy)
                                                    size = sizx / 10;
                                                else
                                                    size = sizy / 10;

                                                // offset arrow
                                                result = size * disp;
                                                mx = size / 3;
                                                my = mx / 2;
                                                // num estimates the label width at my per character:
                                                // a four-character name with my = 1.33 gives 5.33.
                                                num = my * cmdLine[8].Length;	// text length
                                                den = my; // offset from arrow

                                                // text justification
                                                xm = 0;
                                                ym = 0;
                                                switch (k)
                                                {
                                                    case 1:  // sinistra
                                                        LstLineX = xmin - result;
                                                        // The label's left x is LstLineX - num - my, so the
                                                        // label ends one my before the dimension line.
                                                        xm = LstLineX - num - my;
                                                        ym = (YP + Y2P) / 2d - mx / 2d;
                                                        
                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, LstLineX, YP, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX, YP, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, YP - den, LstLineX + den, YP + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, Y2P - den, LstLineX + den, Y2P + den, "0", false, 0, 0d, 0, "");
                                                        break;

                                                    case 2: // sopra
                                                        LstLineY = ymax + result;
                                                        // For a segment from x 0 to 40 with num 5.33, the
                                                        // label is centred at x = 20 - 2.67 = 17.33.
                                                        xm = (XP + X2P) / 2d - num / 2d;
                                                        ym = LstLineY + my; // parte dall'estremita` della freccia piu` la dimensione della freccia

                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, XP, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP, LstLineY, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP - den, LstLineY - den, XP + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P - den, LstLineY - den, X2P + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        break;

                                                    case 3: // destra
                                                        LstLineX = xmax + result;
                                                        xm = LstLineX + my; // parte dall'estremita` della freccia piu` la dimensione della freccia
                                                        ym = (YP + Y2P) / 2d - mx / 2d;

                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, LstLineX, YP, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX, YP, LstLineX, Y2P, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, YP - den, LstLineX + den, YP + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(LstLineX - den, Y2P - den, LstLineX + den, Y2P + den, "0", false, 0, 0d, 0, "");
                                                        break;

                                                    case 4: // sotto
                                                        // The dimension line is result below ymin, and ym
                                                        // puts the label my above it.
                                                        LstLineY = ymin - result;
                                                        xm = (XP + X2P) / 2d - num / 2d;
                                                        ym = LstLineY + my; // parte dall'estremita` della freccia piu` la dimensione della freccia

                                                        //disegno della freccia
                                                        m_EntitiesList.CreateLine(XP, YP, XP, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P, Y2P, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP, LstLineY, X2P, LstLineY, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(XP - den, LstLineY - den, XP + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        m_EntitiesList.CreateLine(X2P - den, LstLineY - den, X2P + den, LstLineY + den, "0", false, 0, 0d, 0, "");
                                                        break;
                                                }
                                                
                                                //disegno del testo
                                                m_EntitiesList.CreateText(xm, ym, cmdLine[8], "0");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 34 && EntitiesOnly == false)
                {	//RDIM - ANGULAR QUOTE
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {                                    
                                    // As in LDIM, a name that is not a solver variable means no
                                    // line, arrowhead or label is added.
                                    if (m_Slv32w.GetVariable(cmdLine[6], ref quoteval) == 1)
                                    {
                                        //calcolo delle estensioni del disegno
                                        xmin = m_EntitiesList.xmin;
                                        ymin = m_EntitiesList.ymin;
                                        xmax = m_EntitiesList.xmax;
                                        ymax = m_EntitiesList.ymax;
                                        sizx = Math.Abs(xmax - xmin);
                                        sizy = Math.Abs(ymax - ymin);
                                        if (sizx > sizy)
                                            size = sizx / 10;
                                        else
                                            size = sizy / 10;

                                        // offset arrow                        
                                        mx = size / 3;
                                        my = mx / 2;
                                        num = my * cmdLine[6].Length;	// text length
                                        den = my; // offset from arrow

                                        m_EntitiesList.CreateLine(XP, YP, X2P, Y2P, "0", false, 0, 0d, 0, "");
                                        // The arrowhead strokes start at (X2P, Y2P), length mx,
                                        // turned by 15 and then by a further -30 from the
                                        // direction MakeVector gives.
                                        vect.MakeVector(X2P, Y2P, XP, YP);
                                        vect.V = mx;
                                        vect.Rotate(15d);                                        
                                        vect.GetVertex(ref xm, ref ym);
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");
                                        vect.Rotate(-30d);
                                        vect.GetVertex(ref xm, ref ym);
                                        m_EntitiesList.CreateLine(X2P, Y2P, xm, ym, "0", false, 0, 0d, 0, "");

                                        // The label sits at the midpoint of the two points, with
                                        // no offset from the line.
                                        xm = (XP + X2P) / 2d;
                                        ym = (YP + Y2P) / 2d;
                                        m_EntitiesList.CreateText(xm, ym, cmdLine[6], "0");
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 18)
                { //IF
                    string s1 = cmdLine[2];
                    sVar = s1;
                    EndLoop = false;
                    // For N<=4, the <> and >< tests fail, >= fails and <= matches at position 1,
                    // giving the sides N and 4; EndLoop is set when N is 4 or less.
                    int k1 = sVar.IndexOf("<>");
                    int k2 = sVar.IndexOf("><");
                    if (k1 != -1 || k2 != -1)
                    {
                        int kn = (k1 != -1) ? k1 : k2;
                        s1 = sVar.Substring(kn + 2, sVar.Length - kn - 2);
                        sVar = sVar.Substring(0, kn);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf(">=") != -1)
                    {
                        int k3 = sVar.IndexOf(">=");
                        s1 = sVar.Substring(k3 + 2, sVar.Length - k3 - 2);
                        sVar = sVar.Substring(0, k3);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("<=") != -1)
                    {
                        int k4 = sVar.IndexOf("<=");
                        s1 = sVar.Substring(k4 + 2, sVar.Length - k4 - 2);
                        sVar = sVar.Substring(0, k4);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("=") != -1)
                    {
                        int k5 = sVar.IndexOf("=");
                        s1 = sVar.Substring(k5 + 1, sVar.Length - k5 - 1);
                        sVar = sVar.Substring(0, k5);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf(">") != -1)
                    {
                        int k6 = sVar.IndexOf(">");
                        s1 = sVar.Substring(k6 + 1, sVar.Length - k6 - 1);
                        sVar = sVar.Substring(0, k6);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (sVar.IndexOf("<") != -1)
                    {
                        int k7 = sVar.IndexOf("<");
                        s1 = sVar.Substring(k7 + 1, sVar.Length - k7 - 1);
                        sVar = sVar.Substring(0, k7);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }

                    // A false condition skips to this level's ELSE or ENDIF. A nested IF raises
                    // the depth.
                    if (EndLoop == false)
                    {
                        //trova ELSE oppure ENDIF
                        j = 1;
                        i++;
                        cmdLine = null;
                        if (i >= components.Count())
                            break;
                        cmdLine = ReadCommand(components[i]);
                        while (j > 0 && cmdLine != null)
                        {
                            k = int.Parse(cmdLine[0]);
                            if (k == 18)    //IF
                                j++;
                            if (j == 1 && k == 19)    //ELSE
                            {
                                j--;
                                break;
                            }
                            if (k == 20)   //ENDIF
                            {
                                j--;
                                if (j == 0)
                                    break;
                            }
                            //alla fine ripete il ciclo successivo
                            if (components.Count() == i - 1)
                                break;
                            i++;
                            cmdLine = ReadCommand(components[i]);
                        }
                    }
                }
                else if (k == 21)
                { //REPEAT
                    // The count is floored, so REPEAT 2.9 gives two passes, and a count below 1
                    // skips to the first ENDREPEAT.
                    sidx = i;
                    if (Evaluate(ref cmdLine[2], ref result, ref m_Slv32w) == true)
                    {
                        residui = (int)Math.Floor(result);
                        if (residui <= 0)
                        {
                            //passa alla dichiarazione ENDREPEAT oppure ad un'altra dichiarazione REPEAT
                            cmdLine = ReadCommand(components[i]);
                            while (cmdLine != null)
                            {
                                k = int.Parse(cmdLine[0]);
                                if (k == 22)  //ENDREPEAT
                                    break;
                                i++;
                                if (i >= components.Count())
                                    break;
                                cmdLine = ReadCommand(components[i]);
                            }
                        }
                    }
                }
                else if (k == 22)
                {
                    residui--;
                    if (residui > 0)
                        i = sidx;
                }
                else if (k == 23)
                { //INSERT
                    // The nested call receives the current LineWeight as param_width, so an
                    // inserted file starts with this file's width, while its pen, type and colour
                    // start at zero.
                    var = cmdLine[2];
                    var = TruncateString(var, '.');
                    var = var + ".PRM";
                    //acquisisce le variabili definite e le inserisce nell'array da passare
                    vd = null;
                    len = m_Slv32w.GetVarNumber();
                    if (len > 0)
                    {
                        vd = new PRM_VAR_DATA[len];
                        for (j = 0; j < len; j++)
                        {
                            string name = "                                                                                                    ";    // (char) (32) -> space
                            m_Slv32w.GetVariable(j, ref name, ref jmpval);
                            vd[j] = new PRM_VAR_DATA(name, jmpval);
                        }
                    }

                    // Draw false: only the outermost call draws, after all its rows are done, so
                    // inserted entities are drawn together with the rest.
                    ReadPRMWpf(var, ref graphics, false, EntitiesOnly, ref vd, len, false, ref _sd, ShowErrorMessage, workingDir, LineWeight);
                }
                else if (k == 19)
                {	//ELSE
                    // Skips from ELSE to the matching ENDIF, counting nested IF rows, so the
                    // then-branch alone takes effect.
                    j = 1;
                    cmdLine = ReadCommand(components[i]);
                    while (j > 0 && cmdLine != null)
                    {
                        k = int.Parse(cmdLine[0]);
                        if (k == 18)  //IF
                            j++;
                        if (k == 20)  //ENDIF
                        {
                            j--;
                            if (j == 0)
                                break;
                        }

                        //alla fine ripete il ciclo successivo
                        if (components.Count() == i - 1)
                            break;
                        i++;
                        cmdLine = ReadCommand(components[i]);
                    }
                }
                else if (k == 20)
                { //ENDIF
                }
                else if (k == 24)
                {   //WHILE
                    // With VAR I = 0 above, WHILE I<3 with a body containing SET I = I+1 runs the
                    // body for I = 0, 1 and 2. On the fourth test 3<3 is false, and the scan skips
                    // to ENDWHILE.
                    endx = i - 1;

                    sVar = cmdLine[2];
                    EndLoop = false;
                    int k1 = sVar.IndexOf("<>");
                    int k2 = sVar.IndexOf("><");
                    int k3 = sVar.IndexOf(">=");
                    int k4 = sVar.IndexOf("<=");
                    int k5 = sVar.IndexOf("=");
                    int k6 = sVar.IndexOf(">");
                    int k7 = sVar.IndexOf("<");
                    if (k1 != -1 || k2 != -1)
                    {
                        int kn = (k1 != -1) ? k1 : k2;
                        string s1 = sVar.Substring(kn + 2, sVar.Length - kn - 2);
                        sVar = sVar.Substring(0, kn);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k3 != -1)
                    {
                        string s1 = sVar.Substring(k3 + 2, sVar.Length - k3 - 2);
                        sVar = sVar.Substring(0, k3);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k4 != -1)
                    {
                        string s1 = sVar.Substring(k4 + 2, sVar.Length - k4 - 2);
                        sVar = sVar.Substring(0, k4);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval || result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k5 != -1)
                    {
                        string s1 = sVar.Substring(k5 + 1, sVar.Length - k5 - 1);
                        sVar = sVar.Substring(0, k5);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result == jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k6 != -1)
                    {
                        string s1 = sVar.Substring(k6 + 1, sVar.Length - k6 - 1);
                        sVar = sVar.Substring(0, k6);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result > jmpval)
                                    EndLoop = true;
                            }
                        }
                    }
                    else if (k7 != -1)
                    {
                        string s1 = sVar.Substring(k7 + 1, sVar.Length - k7 - 1);
                        sVar = sVar.Substring(0, k7);
                        PreProcess(ref sVar, ref m_Slv32w);
                        m_Slv32w.SetExpression(sVar, 1);
                        if (m_Slv32w.SolveExpression() == 1)
                        {
                            result = m_Slv32w.GetResult();
                            PreProcess(ref s1, ref m_Slv32w);
                            m_Slv32w.SetExpression(s1, 1);
                            if (m_Slv32w.SolveExpression() == 1)
                            {
                                jmpval = m_Slv32w.GetResult();
                                if (result != jmpval && result < jmpval)
                                    EndLoop = true;
                            }
                        }
                    }

                    // loopx takes the row before this WHILE, the target of the next ENDWHILE.
                    if (EndLoop == true)
                    {
                        loopx = endx;
                    }
                    else
                    {
                        //cerca la fine del whileloop
                        cmdLine = ReadCommand(components[i]);
                        while (cmdLine != null)
                        {
                            k = int.Parse(cmdLine[0]);
                            if (k == 25)  //fine while - ENDWHILE
                                break;
                            // Pre-increment scan to the first ENDWHILE, as in ReadPRM.
                            cmdLine = ReadCommand(components[++i]);
                        }
                    }
                }
                else if (k == 25)//ENDWHILE - ritorna all'inizio del ciclo
                {
                    i = loopx;
                }
                else if (k == 29)
                {	//TRIANGOLO 
                    // Six values are three vertices. The edges use type and width 0, and
                    // TRIANGLE_ID carries the colour.
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref Xc, ref m_Slv32w) == true)
                                    {
                                        if (Evaluate(ref cmdLine[7], ref Yc, ref m_Slv32w) == true)
                                        {
                                            m_EntitiesList.CreateLine(XP, YP, X2P, Y2P, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.CreateLine(X2P, Y2P, Xc, Yc, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.CreateLine(Xc, Yc, XP, YP, "0", true, 0, 0d, 0, "");
                                            m_EntitiesList.AddEntity(TEntityTypeEnum.TRIANGLE_ID, XP, YP, X2P, Y2P, Xc, Yc, 0, null, "0", true, 0, 0, 0, LineColor, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (k == 30)
                { //LINE WIDTH
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        // LINEWIDTH replaces the starting width param_width for the rest of this
                        // call and for any later INSERT.
                        LineWeight = XP;
                    }
                }
                else if (k == 31)
                {	//GETCURSOR
                    // Stores the pen, not the last coordinates evaluated: after MOVETO 4,7 and
                    // LINEREL 1,1 the stored values are 5 and 8.
                    m_Slv32w.SetVariable(cmdLine[2], _xold);
                    m_Slv32w.SetVariable(cmdLine[3], _yold);
                }
                else if (k == 32)
                { //ELLIPSE
                    if (Evaluate(ref cmdLine[2], ref XP, ref m_Slv32w) == true)
                    {
                        if (Evaluate(ref cmdLine[3], ref YP, ref m_Slv32w) == true)
                        {
                            if (Evaluate(ref cmdLine[4], ref X2P, ref m_Slv32w) == true)
                            {
                                if (Evaluate(ref cmdLine[5], ref Y2P, ref m_Slv32w) == true)
                                {
                                    if (Evaluate(ref cmdLine[6], ref Xc, ref m_Slv32w) == true)
                                    {
                                        if (Evaluate(ref cmdLine[7], ref Yc, ref m_Slv32w) == true)
                                        {
                                            // The third, fifth and sixth values are floored, so
                                            // 2.6 becomes 2 before CreateEllipse.
                                            X2O = (int)Math.Floor(X2P);
                                            Y2O = (int)Math.Floor(Xc);
                                            disp = (int)Math.Floor(Yc);
                                            m_EntitiesList.CreateEllipse(XP, YP, X2O, Y2P, _xold, _yold, Y2O, disp, "0");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An empty list is cleared and, when requested, given a PRM ERROR text at (0,0), which
            // then makes it non-empty for the drawing step.
            if (m_EntitiesList.EnumEntities() == 0)
            {
                m_EntitiesList.Clear();

                // disegno la scritta se la geometria non ha entita
                if (ShowErrorMessage)
                {
                    m_EntitiesList.CreateText(0d, 0d, "PRM ERROR", "0");                    
                }
            }
            if (m_EntitiesList.EnumEntities() > 0)
            {
                if (Draw == true)
                {
                    // Drawing happens only when Draw is true and the list is not empty, through
                    // DrawWpf with arguments 1f and false; no translation or fitting is applied
                    // here.
                    m_EntitiesList.DrawWpf(ref graphics, 1f, false);
                }               
            }

            // The solver is released, and the shared list is returned as it now stands.
            m_Slv32w.Dispose();
            return m_EntitiesList;
        }
    }
}
