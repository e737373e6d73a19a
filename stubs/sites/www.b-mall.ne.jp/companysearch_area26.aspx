<tr id="ctl04_TodouhukenRow"><td><strong>‹ž“s•{</strong><ul></ul></td></tr>
