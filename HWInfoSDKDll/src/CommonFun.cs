using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

public class CommonFun
{
    /// <summary>
    /// This decodes a zero-terminated UTF-16 buffer into a string. Text stops at the first two-byte
    /// zero, or at the end of a buffer that has none.
    /// </summary>
    public static string Byte2String(byte[] buff)
    {
    	string text = Encoding.Unicode.GetString(buff);
    	int end = text.IndexOf('\0');
    	return end < 0 ? text : text.Substring(0, end);
    }
    /// <summary>
    /// Creates a new T1 and fills it from inStruct by field position: the i-th public field of T2
    /// goes into the i-th public field of T1. byte[] values become strings, and every other value
    /// is copied as is, so both types must list the same kinds in the same order.
    /// </summary>
    public static void CopyStruct<T1,T2>(ref T1 outStruct, T2 inStruct)
    {
    	// T1 is created through reflection and assigned to a boxed object. Setting fields on that
    	// box changes the returned value, and this works for both classes and structs.
    	System.Object obj_object = Activator.CreateInstance(typeof(T1));
    	System.Reflection.FieldInfo[] info = typeof(T1).GetFields();
    	
    	System.Reflection.FieldInfo[] info_in = typeof(T2).GetFields();
    	
    	// The loop runs over the count of T1's fields. If T2 has fewer public fields, indexing
    	// info_in fails.
    	for (int i = 0; i < info.Length; i++)
    	{

    		System.Object objValue = info_in[i].GetValue(inStruct);
			// A null byte array, which is what an uninitialised struct holds, is copied as null.
			if (objValue != null && objValue.GetType()==typeof(byte[]))
			{
				string value = CommonFun.Byte2String((byte[])objValue);
				info[i].SetValue(obj_object, value);
				
			}else
    		{
    			info[i].SetValue(obj_object, objValue);
    		}
    		
    		
    	}
    	
    	// The previous value of outStruct is never read. It is always replaced.
    	outStruct = (T1)obj_object;

    }   

}
