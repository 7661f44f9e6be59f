-- Previous school calendar (019).
create table sm_md_haksa (mdno number, amd text, ay text, atweek text, bcolor text, toolnaeyoung text);
create table sm_mdm (mdno number, amd text, ay text, atweek text, bcolor text);
