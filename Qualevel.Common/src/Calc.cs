/*
 * Computes a loan's total repayment, total interest and monthly payments over n = years × 12
 * months at a monthly rate of rate / 12.
 */
using System;

namespace Qualevel.Common
{
	//房贷计算
	public static class Calc
	{
		//rateKind 0 商贷、1 公积金（利率由调用方传入）；method 0 等额本息、1 等额本金
		//结果：[0] 还款总额，[1] 利息总额，[2] 起为每期还款（等额本息只有一期数值）
		public static double[] GetLoan(int rateKind, int method, int years, double principal, double rate, int a, int b)
		{
			int n = years * 12;//期数（月）
			double r = rate / 12;//月利率
			double[] result;
			double total = 0;
			if (method == 1)
			{
				result = new double[n + 2];
				double capital = principal / n;
				for (int i = 0; i < n; i++)
				{
					// Each month repays principal / n plus interest on what is still owed: 120000
					// over 12 months at 0.06 pays 10600 first and 10050 last.
					double pay = capital + (principal - capital * i) * r;
					total += pay;
					result[i + 2] = Math.Round(pay, 2);
				}
			}
			else
			{
				result = new double[3];
				double pay = r == 0 ? principal / n : principal * r * Math.Pow(1 + r, n) / (Math.Pow(1 + r, n) - 1);
				total = pay * n;
				result[2] = Math.Round(pay, 2);
			}
			result[0] = Math.Round(total, 2);
			result[1] = Math.Round(total - principal, 2);
			return result;
		}
	}
}
