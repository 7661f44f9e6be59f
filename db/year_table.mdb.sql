-- Year plan of the 2026 school year (3.1.2026 to 2.28.2027): slots (anow = week, weekday, period as a number: week 1's Monday period 0 is 100), base timetable, calendar to week, notes.
create table year_table (ano number, anow text, aweekt text, adate text, aday text, achasi text, ailsu text, asubj text, amm text, sjg text, sp1 text, sp2 text, sp3 text, mweek text);
create table time_table (a0 text, a1 text, a2 text, a3 text, a4 text, a5 text, a6 text, a7 text, a8 text, a9 text, b0 text, b1 text, b2 text, b3 text, b4 text, b5 text, b6 text, b7 text, b8 text, b9 text, c0 text, c1 text, c2 text, c3 text, c4 text, c5 text, c6 text, c7 text, c8 text, c9 text, d0 text, d1 text, d2 text, d3 text, d4 text, d5 text, d6 text, d7 text, d8 text, d9 text, e0 text, e1 text, e2 text, e3 text, e4 text, e5 text, e6 text, e7 text, e8 text, e9 text, f0 text, f1 text, f2 text, f3 text, f4 text, f5 text, f6 text, f7 text, f8 text, f9 text, u1 text, st2 text, stw text);
create table casear (amd text, wno number, weekt text, yno text);
create table guksun (aday text, achasi text, ayoung text, ayoung2 text);
create table binn (weekt text, tagn text, nae text);
create table junbimul (aweekt number, hakgi text, yuil text, naeyoung text, hang text, bang text);
create table gajungtongsin (aweekt number, hakgi text, naeyoung text);
-- Semester 2 starts on Monday 8.24 (week 26), as applying the shipped calendar (001's save_2stt) writes it: row u1 '1' holds that day's number in sm_md (basesmmd baseno 177) and the last week of semester 1, row u1 '2' the first slot of week 26 and that week.
insert into time_table (u1, st2, stw) values ('1', '177', '25');
insert into time_table (u1, st2, stw) values ('2', '1501', '26');
-- Slots as applying the shipped calendar (sm_md) with no base timetable writes them: the vacation days (bcolor 12, 13) '9', every other slot '8'.
with recursive s(n) as (select 0 union all select n + 1 from s where n < 3119),
 d(n, w, dd, p, day) as (select n, n / 60 + 1, n / 10 % 6, n % 10, date('2026-03-02', '+' || (n / 60 * 7 + n / 10 % 6) || ' days') from s)
insert into year_table (ano, anow, aweekt, adate, aday, achasi, ailsu, asubj, amm, sjg)
 select n + 1, w * 100 + dd * 10 + p, w, cast(strftime('%m', day) as integer) || '.' || cast(strftime('%d', day) as integer), substr('월화수목금토', dd + 1, 1), p,
 case when day between '2026-07-23' and '2026-08-22' or day between '2027-01-07' and '2027-02-27' then '9' else '8' end, '', cast(strftime('%m', day) as integer), '' from d;
-- casear: every day; wno = last slot of its week, yno = first slot of the day (Sunday: last slot of its week '.' first of the next).
with recursive s(n) as (select 0 union all select n + 1 from s where n < 364),
 d(n, w, dow, day) as (select n, (n + 6) / 7, (n + 6) % 7, date('2026-03-01', '+' || n || ' days') from s)
insert into casear (amd, wno, weekt, yno)
 select cast(strftime('%m', day) as integer) || '.' || cast(strftime('%d', day) as integer), max(w, 1) * 60, max(w, 1),
 case when dow = 6 then (w * 60) || '.' || (w * 60 + 1) else (w - 1) * 60 + dow * 10 + 1 end from d;
-- binn: the free note of each week's 60 cells (tagn 0-59), empty, which the weekly screen reads for a lesson slot without a subject.
with recursive s(n) as (select 0 union all select n + 1 from s where n < 53 * 60 - 1)
insert into binn (weekt, tagn, nae) select n / 60 + 1, n % 60, '' from s;
-- gajungtongsin: an empty home letter of each week of both semesters, which 033's copy to other weeks updates.
with recursive s(n) as (select 0 union all select n + 1 from s where n < 105)
insert into gajungtongsin (aweekt, hakgi, naeyoung) select n % 53 + 1, n / 53 + 1, '' from s;
-- junbimul: empty materials, morning and after-school boxes of each day (yuil 0-5) of each week, in its semester (ano from time_table's st2 of u1 '2' on), which 022's weekly guide reads a day at a time.
with recursive s(n) as (select 0 union all select n + 1 from s where n < 5)
insert into junbimul (aweekt, hakgi, yuil, naeyoung, hang, bang)
 select w, h, n, '', '', '' from (select distinct cast(aweekt as integer) w, case when ano >= (select cast(st2 as integer) from time_table where u1 = '2') then '2' else '1' end h from year_table), s;
